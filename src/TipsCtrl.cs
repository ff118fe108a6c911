/*
 * Shows localized tip messages one at a time through a lazily created singleton that persists
 * across scenes. setTips queues a text ID and shows it at once if the queue was empty. fadeOut
 * holds each tip for two seconds, fades it out, drops it from the queue and then shows the next,
 * so while the queue is non-empty its first entry is the tip on screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class TipsCtrl : MonoBehaviour
{
    private static TipsCtrl _instance;
    public CanvasGroup _CanvasGroup;
    public Text tipsText;
    private float _time;
    public float fadeOutTime = 1;

    private List<string> list = new List<string>();

    /// <summary>
    /// The first access instantiates the Tips prefab from Resources and keeps it across scene
    /// loads; later accesses return that same component.
    /// </summary>
    public static TipsCtrl instance
    {
        get{
            if(_instance==null)
            {
                GameObject tipsObject=(GameObject)Instantiate(Resources.Load("Tips"));
                _instance=tipsObject.GetComponent<TipsCtrl>();

                GameObject.DontDestroyOnLoad(tipsObject);
            }
            return _instance;
        }
    }
    void Awake()
    {

    }
    void Start()
    {



    }

    void Update()
    {

    }
    void OnDestroy()
    {


    }
    //內容
    public void setTips(string contentID)
    {
        // Checked before adding, so only a tip added to an empty queue starts the display; later
        // ones wait for fadeOut.
        if(list.Count==0)
            fadeIn(contentID);

        list.Add(contentID);
    }

    void fadeIn(string contentID)
    {
        tipsText.text=getContentTxt(contentID);
        _CanvasGroup.alpha=1;

        StartCoroutine("fadeOut");
    }
    /// <summary>
    /// Alpha drops from 1 to 0 by twice deltaTime every two frames. With fadeOutTime 1 at 60 frames
    /// per second, each step is about 0.033, so the fade lasts about one second.
    /// </summary>
    IEnumerator fadeOut()
    {
        yield return new WaitForSeconds(2f);
        _time=fadeOutTime;
        while(_time>0)
        {
            yield return null;
            yield return null;
            _time-=Time.deltaTime*2;
            if(_time<=0)
            {
                _time=0;
            }
            _CanvasGroup.alpha=_time/fadeOutTime;
        }
        yield return null;

        if(list.Count>0)
            list.RemoveAt(0);

        if(list.Count>0)
            fadeIn(list[0]);
    }

    /// <summary>
    /// Picks the text field for the current language from the entry for contentID; any language not
    /// listed leaves the result empty.
    /// </summary>
    string getContentTxt(string contentID)
    {
        string checkTxt=string.Empty;
        if(GlobalPersistanceData.GetCurrentLanguage()==GlobalPersistanceData.Language.CNSimple)
        {
            checkTxt=MyInfoData.getTextConfigure(contentID).CNSimple;
        }
        else if(GlobalPersistanceData.GetCurrentLanguage()==GlobalPersistanceData.Language.CNTrad)
        {
            checkTxt=MyInfoData.getTextConfigure(contentID).CNTrad;
        }
        else if(GlobalPersistanceData.GetCurrentLanguage()==GlobalPersistanceData.Language.English)
        {
            checkTxt=MyInfoData.getTextConfigure(contentID).English;
        }
        else if(GlobalPersistanceData.GetCurrentLanguage()==GlobalPersistanceData.Language.Japanese)
        {
            checkTxt=MyInfoData.getTextConfigure(contentID).Japanese;
        }
        else if(GlobalPersistanceData.GetCurrentLanguage()==GlobalPersistanceData.Language.German)
        {
            checkTxt=MyInfoData.getTextConfigure(contentID).German;
        }
        else if(GlobalPersistanceData.GetCurrentLanguage()==GlobalPersistanceData.Language.Swedish)
        {
            checkTxt=MyInfoData.getTextConfigure(contentID).Swedish;
        }
        else if(GlobalPersistanceData.GetCurrentLanguage()==GlobalPersistanceData.Language.Danish)
        {
            checkTxt=MyInfoData.getTextConfigure(contentID).Danish;
        }
        else if(GlobalPersistanceData.GetCurrentLanguage()==GlobalPersistanceData.Language.Thai)
        {
            checkTxt=MyInfoData.getTextConfigure(contentID).Thai;
        }
        else if(GlobalPersistanceData.GetCurrentLanguage()==GlobalPersistanceData.Language.Korean)
        {
            checkTxt=MyInfoData.getTextConfigure(contentID).Korean;
        }
        return checkTxt;
    }
}
