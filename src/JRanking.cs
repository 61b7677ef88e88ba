using System.Collections.Generic;

public class JRanking
{
	private List<int> values;

	public void initialize()
	{
		values = new List<int>();
	}

	public void addValue(int value)
	{
		values.Add(value);
	}

	/// <summary>
	/// The value's place among the added values, 0 for the highest: the count of higher values.
	/// </summary>
	public int getRanking(int value)
	{
		int place = 0;
		for (int i = 0; i < values.Count; i++)
		{
			if (values[i] > value)
				place++;
		}
		return place;
	}
}
