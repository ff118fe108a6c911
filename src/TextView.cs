/*
 * Localized label that shows one of several text IDs in the current language. Init parses
 * String2Ids into Ids, loads each ID's TextConfig from MyInfoData into a dictionary and shows the
 * first; SetCurrentID then picks by position in Ids, and the language change event redraws the
 * stored ID while the component is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// One localized string row keyed by ID, with one field for each language Show can choose.
/// </summary>
[System.Serializable]

public class TextConfig
{
    public string ID;
    public string CNSimple;
    public string CNTrad;
    public string English;
    public string Japanese;
    public string German;
    public string Swedish;
    public string Korean;
    public string Danish;
    public string Thai;
}

public class TextView : MonoBehaviour
{
    public string String2Ids;

    public List<int> Ids = new List<int>();
    public int ID;
     Text text;


    Dictionary<int, TextConfig> TextConfigDict = new Dictionary<int, TextConfig>();
    /// <summary>
    /// Takes a position in Ids, not a text ID: with Ids [12, 13], SetCurrentID(1) shows text 13; an
    /// out-of-range position throws.
    /// </summary>
    public void SetCurrentID(int id)
    {

        ID = Ids[id];
        Show(ID, GlobalPersistanceData.GetCurrentLanguage());

    }

    public void WriteString2Ids()
    {
        Ids.Clear();
        // Tokens that aren't integers, including empty ones from doubled spaces, are logged and
        // skipped.
        string[] strs = String2Ids.Split(' ');
        foreach(string str in strs)
        {
            int id=0;
            if(int.TryParse(str,out id))
            {
                Ids.Add(id);
            }
            else
            {
                Debug.Log(str);
            }
        }
    }

    /// <summary>
    /// Must run before SetCurrentID or Show. TextConfigDict is never cleared, so a second Init, or
    /// an ID listed twice in String2Ids, makes Add throw ArgumentException.
    /// </summary>
    public void Init()
    {
        WriteString2Ids();

        text = GetComponent<Text>();

        foreach(var id in Ids)
        {
          TextConfig tx=  MyInfoData.getTextConfigure(id);
          if(tx==null)
          {
              Debug.LogError(id+gameObject.name);
              continue;
          }
          TextConfigDict.Add(id,tx);
        }

       
        if(Ids.Count>0)
        {
        SetCurrentID(0);
        }
      
    }
    /// <summary>
    /// Adds the listener without redrawing, so after re-enabling the text stays in the old language
    /// until the next change or call.
    /// </summary>
    void OnEnable()
    {
        GlobalPersistanceData.CurrentLanguageChangeEvent.AddListener(LanguageChange);
    }
    void OnDisable(){
        GlobalPersistanceData.CurrentLanguageChangeEvent.RemoveListener(LanguageChange);
    }
    void LanguageChange(GlobalPersistanceData.Language lang)
    {
        Show(ID, lang);
    }
    /// <summary>
    /// Show doesn't store id in ID, so a later language change redraws ID, not this id. IDs missing
    /// from TextConfigDict are logged and leave the text as it was.
    /// </summary>
    public void Show(int id, GlobalPersistanceData.Language lang)
    {
        if(!TextConfigDict.ContainsKey(id))
        {
            Debug.LogError("我没有这个Id对应的文字"+id);
            return ;
        }
        switch (lang)
        {
            case GlobalPersistanceData.Language.CNSimple:
            {
                {
                    text.text = TextConfigDict[id].CNSimple;
                    break;
                }
            }
            case GlobalPersistanceData.Language.CNTrad:
            {
                {
                    text.text = TextConfigDict[id].CNTrad;
                    break;
                }
            }
            case GlobalPersistanceData.Language.English:
            {
                {
                    text.text = TextConfigDict[id].English;
                    break;
                }
            }
            case GlobalPersistanceData.Language.Japanese:
            {
                {
                    text.text = TextConfigDict[id].Japanese;
                    break;
                }
            }
            case GlobalPersistanceData.Language.German:
            {
                {
                    text.text = TextConfigDict[id].German;
                    break;
                }
            }
            case GlobalPersistanceData.Language.Swedish:
            {
                {
                    text.text = TextConfigDict[id].Swedish;
                    break;
                }
            }
            case GlobalPersistanceData.Language.Korean:
            {
                {
                    text.text = TextConfigDict[id].Korean;
                    break;
                }
            }
            case GlobalPersistanceData.Language.Danish:
            {
                {
                    text.text = TextConfigDict[id].Danish;
                    break;
                }
            }
            case GlobalPersistanceData.Language.Thai:
            {
                {
                    text.text = TextConfigDict[id].Thai;
                    break;
                }
            }
        }
    }
}
