using UnityEngine;

public class JRandom
{
	/// <summary>
	/// count distinct numbers below range, in random order; a full permutation when count equals
	/// range.
	/// </summary>
	public int[] getRandoms(int range, int count)
	{
		int[] numbers = new int[range];
		for (int i = 0; i < range; i++)
			numbers[i] = i;

		int[] result = new int[count];
		for (int i = 0; i < count; i++)
		{
			int j = Random.Range(i, range);
			int temp = numbers[i];
			numbers[i] = numbers[j];
			numbers[j] = temp;
			result[i] = numbers[i];
		}
		return result;
	}
}
