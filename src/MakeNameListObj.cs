/*
 * Collects name fragments from each row into StaticConfig lists and builds random names from them.
 * GetRandomName reads lists that only Build fills, so every row must be built first.
 */
using System;

public class MakeNameListObj : CsvBase
{
	public string first_name;
	public int first_type;
	public string middle_name;
	public string last_name;
	public int last_type;

	/// <summary>
	/// first_type 1 goes to human first names and 2 to skill first names; last_type 3 and 4 do the
	/// same for last names. Other types and empty strings are dropped, and middle names share one
	/// list.
	/// </summary>
	public override void Build ()
	{
        if (!string.IsNullOrEmpty(this.first_name))
        {
            if (this.first_type == 1)
            {
                StaticConfig.FirstNamesOfHuman.Add(this.first_name);
            }
            else if (this.first_type == 2)
            {
                StaticConfig.FirstNamesOfSkill.Add(this.first_name);
            }
        }
        if (!string.IsNullOrEmpty(this.middle_name))
        {
            StaticConfig.MiddleNamesOfAll.Add(this.middle_name);
        }
        if (!string.IsNullOrEmpty(this.last_name))
        {
            if (this.last_type == 3)
            {
                StaticConfig.LastNamesOfHuman.Add(this.last_name);
            }
            else if (this.last_type == 4)
            {
                StaticConfig.LastNamesOfSkill.Add(this.last_name);
            }
        }
    }

    public static string GetRandomName()
    {
        string result = string.Empty;
        // Picks the human or skill pattern with equal odds. Int Random.Range excludes its maximum,
        // so every index is valid as long as the lists are non-empty.
        if (UnityEngine.Random.value < 0.5)
        {
            int index = UnityEngine.Random.Range(0, StaticConfig.FirstNamesOfHuman.Count);
            int middleIndex = UnityEngine.Random.Range(0, StaticConfig.MiddleNamesOfAll.Count);
            int index2 = UnityEngine.Random.Range(0, StaticConfig.LastNamesOfHuman.Count);
            result = StaticConfig.FirstNamesOfHuman[index] + StaticConfig.MiddleNamesOfAll[middleIndex] + StaticConfig.LastNamesOfHuman[index2];
        }
        else
        {
            int index3 = UnityEngine.Random.Range(0, StaticConfig.FirstNamesOfSkill.Count);
            // Starts at 1, so the skill pattern never uses the first middle name and needs at
            // least two middle names.
            int middleIndex = UnityEngine.Random.Range(1, StaticConfig.MiddleNamesOfAll.Count);
            int index4 = UnityEngine.Random.Range(0, StaticConfig.LastNamesOfSkill.Count);
            result = StaticConfig.FirstNamesOfSkill[index3] + StaticConfig.MiddleNamesOfAll[middleIndex] + StaticConfig.LastNamesOfSkill[index4];
        }
        return result;
    }
}
