/*
 * Resets local notifications at startup and, while the clock is before a fixed cutoff moment,
 * schedules one daily repeating reminder. Start hooks the launch-notification callback, cancels
 * everything already scheduled, waits a quarter second, then checks the cutoff. set_notification
 * works out the delay to the next chosen 9:00 reminder and hands the builder to the notification
 * manager.
 */
using UnityEngine;
using System.Collections;

public class LocalNoti_manager : MonoBehaviour {

	IEnumerator Start(){
		SA.Common.Pattern.Singleton <AndroidNotificationManager>.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
		SA.Common.Pattern.Singleton <AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId ();

		SA.Common.Pattern.Singleton <AndroidNotificationManager>.Instance.CancelAllLocalNotifications ();
		SA.Common.Pattern.Singleton <AndroidNotificationManager>.Instance.CancelLocalNotification (1, true);
		yield return new WaitForSeconds(0.25f);
		System.DateTime standardTime = new System.DateTime (2018, 7, 20, 0, 0, 0);
		System.DateTime nowTime = System.DateTime.Now;
		double sec_gap = (standardTime - nowTime).TotalSeconds;
		if (sec_gap > 0) {
			set_notification ();
		}

		yield return null;
	}
	
	private void OnNotificationIdLoaded(int notificationid) {
		if(notificationid != -1) {
			// normal open
		}
	}

	private void set_notification(){
		System.DateTime now_date = System.DateTime.Now;
		int y = now_date.Year;
		int m = now_date.Month;
		int d = now_date.Day;

		int hour = 9;
		int minu = 0;
		System.DateTime todayTime_9am = new System.DateTime (y, m, d, hour, minu, 0);

		bool is_set_in_today = true;

		// If today's 9:00 is at least 200 minutes ahead it is used; otherwise, including when 9:00
		// has passed, tomorrow's 9:00 is used. At 5:00 the gap is 240 minutes, giving 14410
		// seconds; at 7:00 it is 120, giving 93610.
		double init_gap = (todayTime_9am - now_date).TotalSeconds;
		if (init_gap > 0) {
			double initGap_min = init_gap / 60;	
			if(initGap_min >= 200){ is_set_in_today = false;}
		}

		int noti_after_time = 1000000;

		if (is_set_in_today) {
			print ("torrotia noti show tomorrow");
			System.DateTime tmrTime_9am = todayTime_9am.AddDays (1);
			noti_after_time = (int)(tmrTime_9am-now_date).TotalSeconds + 10;
		} else {
			print ("torrotia noti show today");
			noti_after_time = (int)(todayTime_9am - now_date).TotalSeconds + 10 ;
		}

		string title = "EVERYDAY BONUS EVENT !!";
		string noti_message = "Play the event game of WC2018 !!";
		AndroidNotificationBuilder noti_builder = new AndroidNotificationBuilder(1, title, noti_message, noti_after_time);
		noti_builder.SetRepeating(true);
		noti_builder.SetVibration(true);
		// 86400 seconds repeats the notice once a day.
		noti_builder.SetRepeatDelay(86400); 

		SA.Common.Pattern.Singleton <AndroidNotificationManager>.Instance.ScheduleLocalNotification(noti_builder);
	}
	
}
