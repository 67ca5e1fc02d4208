/*
 * Loads a text asset from Resources and splits every line on each comma into a string array in
 * csvDatas, replacing any earlier contents.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CSVReader:MonoBehaviour
{
    public List<string[]> csvDatas = new List<string[]>();//CSVの中身を入れるリスト;

    public void CSVRead(string FileName)
    {
        csvDatas.Clear();
        //CSVファイルを読み込む
        TextAsset csvFile = Resources.Load(FileName) as TextAsset;
        StringReader reader = new StringReader(csvFile.text);

        //","区切りでcsvDatas配列にデータを保存する
        while (reader.Peek() > -1)
        {
            string line = reader.ReadLine();
            csvDatas.Add(line.Split(','));
        }
    }
}
