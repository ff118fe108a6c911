// Stands in for Easy Save 2's ES2 (working replacement): each tag is a JSON file "<tag>.es2" in the save folder,
// so saved values survive a restart.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class ES2
{
    static string PathOf(string tag)
    {
        return Path.Combine(EngineHost.SaveDir, tag + ".es2");
    }

    public static void Save<T>(T data, string tag)
    {
        Directory.CreateDirectory(EngineHost.SaveDir);
        File.WriteAllText(PathOf(tag), JsonSerializer.Serialize(data));
    }

    public static T Load<T>(string tag)
    {
        return JsonSerializer.Deserialize<T>(File.ReadAllText(PathOf(tag)));
    }

    public static Dictionary<TKey, TValue> LoadDictionary<TKey, TValue>(string tag)
    {
        return Load<Dictionary<TKey, TValue>>(tag);
    }

    public static List<T> LoadList<T>(string tag)
    {
        return Load<List<T>>(tag);
    }

    public static bool Exists(string tag)
    {
        return File.Exists(PathOf(tag));
    }

    public static void Delete(string tag)
    {
        File.Delete(PathOf(tag));
    }
}
