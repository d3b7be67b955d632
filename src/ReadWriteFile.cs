/*
 * Saves and loads one serializable object per name as a binary file "<name>.sk" under
 * Application.persistentDataPath, using BinaryFormatter. SaveList catches any exception and only
 * logs it. ReadList returns the default when the file is missing, while open or deserialization
 * errors reach the caller.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
public class ReadWriteFile
{
    //định dạng file 
    public const string defaultExtention = ".sk";

    //save list

    public static void SaveList<T>(T data, string fileName)
    {
        try
        {

            BinaryFormatter formatter = new BinaryFormatter();
            using FileStream file = File.Create(Application.persistentDataPath + "/" + fileName + defaultExtention);
            // File.Create overwrites any existing file with the whole object graph, so T and its
            // contents must be marked Serializable, as LevelInfor is.
            formatter.Serialize(file, data);

            file.Close();

        }
        catch (Exception ex)
        {
            Debug.Log("Luu loi! " + ex.Message);
        }

    }

    public static T ReadList<T>(string fileName)
    {
        if (File.Exists(Application.persistentDataPath + "/" + fileName + defaultExtention))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using FileStream file = File.Open(Application.persistentDataPath + "/" + fileName + defaultExtention, FileMode.Open);

            T data = (T)formatter.Deserialize(file);

            file.Close();
            return data;
        }
        // For a reference type such as the level list this yields null; for a value type,
        // Convert.ChangeType throws instead.
        return (T)Convert.ChangeType(null, typeof(T));
    }

    public static void DeleteFile(string fileName)
    {
        if (File.Exists(Application.persistentDataPath + "/" + fileName + defaultExtention))
        {
            File.Delete(Application.persistentDataPath + "/" + fileName + defaultExtention);
        }
    }


}
