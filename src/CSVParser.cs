/*
 * Loads a text asset from Resources by name and splits it into rows of trimmed fields, one row per
 * line, splitting on a single delimiter character.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;


public class CSVParser {

	public static List<List<string>> parseCSV(string filename, char delimiter = ',')
	{
		List<List<string>> returnList = new List<List<string>>();
        StringReader reader = new StringReader((Resources.Load(filename) as TextAsset).text);

        string line = string.Empty;
        while ((line = reader.ReadLine()) != null)
        {
            // An empty line gives a row holding one empty field.
            string[] arr = line.Split(delimiter);
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = arr[i].Trim();
            }
            returnList.Add(new List<string>(arr));
        }

        reader.Close();

		return returnList;
	}
}
