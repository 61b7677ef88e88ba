using System;

public class DateTime_control {

	/// <summary>
	/// Unix seconds to a date, in local time when is_local is true, else in UTC.
	/// </summary>
	public DateTime timeStamp_to_dateTime(long timestamp, bool is_local) {
		DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timestamp);
		if (is_local) {
			date = date.ToLocalTime();
		}
		return date;
	}
}
