// Stand-in for the Android native plug-in's local notifications: it records and prints what it was
// asked to do.
using System;
using UnityStub;

namespace SA.Common.Pattern {
	public class Singleton<T> where T : class, new() {
		static T instance;
		public static T Instance { get { return instance ?? (instance = new T()); } }
	}
}

public class AndroidNotificationManager {
	public event Action<int> OnNotificationIdLoaded;

	public void LocadAppLaunchNotificationId() {
		if (OnNotificationIdLoaded != null) OnNotificationIdLoaded(-1);
	}
	public void CancelAllLocalNotifications() { Engine.Record("notifications cancelled"); }
	public void CancelLocalNotification(int id, bool clearFromPrefs) { Engine.Record("notification " + id + " cancelled"); }
	public void ScheduleLocalNotification(AndroidNotificationBuilder builder) {
		Engine.Record("notification " + builder.id + " scheduled: " + builder.title);
	}
}

public class AndroidNotificationBuilder {
	internal readonly int id;
	internal readonly string title;

	public AndroidNotificationBuilder(int id, string title, string message, int time) {
		this.id = id;
		this.title = title;
	}
	public void SetRepeating(bool repeating) { }
	public void SetVibration(bool vibration) { }
	public void SetRepeatDelay(int seconds) { }
}
