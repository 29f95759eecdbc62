/*
 * Loads the gde_data text asset once, in the constructor run for the static InsDataManager, and
 * parses it into a JObject keyed by record name. getData looks up a top-level key and converts its
 * value with ToObject into one of the GDE classes by property name. Six record kinds are held in
 * fields between a set call and the matching get, so a get returns the last record set. The three
 * setget methods return a fresh object on each call and keep nothing.
 */
using UnityEngine;
using GameDataEditor;
using Newtonsoft.Json.Linq;

//게임 데이터(Resources/gde_data.json)를 한번 읽어두고, 키로 기록을 찾아주는 매니저
//set으로 기록을 고르고 get으로 가져감. 없는 키는 null
public class DataManager
{
    public static DataManager InsDataManager = new DataManager();

    private JObject GameData;

    private GDEStgData StageData;
    private GDEWalkerData WalkerData;
    private GDETalkBoxData TalkBoxData;
    private GDEWalkerCommentData WalkerCommentData;
    private GDEAutoMoneyData AutoMoneyData;
    private GDEFanData FanData;

    public DataManager()
    {
        TextAsset DataFile = Resources.Load("gde_data", typeof(TextAsset)) as TextAsset;
        GameData = JObject.Parse(DataFile.text);
    }

    private T getData<T>(string Key) where T : class
    {
        JToken Record = GameData[Key];
        // The JObject indexer gives null for an absent key, so a missing record becomes a null
        // result, and a set with such a key overwrites the stored record with null.
        return Record == null ? null : Record.ToObject<T>();
    }

    public void setStageData(string Key)
    {
        StageData = getData<GDEStgData>(Key);
    }

    public GDEStgData getStageData()
    {
        return StageData;
    }

    public void setWalkerData(string Key)
    {
        WalkerData = getData<GDEWalkerData>(Key);
    }

    public GDEWalkerData getWalkerData()
    {
        return WalkerData;
    }

    public void setTalkBoxData(string Key)
    {
        TalkBoxData = getData<GDETalkBoxData>(Key);
    }

    public GDETalkBoxData getTalkBoxData()
    {
        return TalkBoxData;
    }

    public void setWalkerCommentData(string Key)
    {
        WalkerCommentData = getData<GDEWalkerCommentData>(Key);
    }

    public GDEWalkerCommentData getWalkerCommentData()
    {
        return WalkerCommentData;
    }

    public void setAutoMoneyData(string Key)
    {
        AutoMoneyData = getData<GDEAutoMoneyData>(Key);
    }

    public GDEAutoMoneyData getAutoMoneyData()
    {
        return AutoMoneyData;
    }

    public void setFanData(string Key)
    {
        FanData = getData<GDEFanData>(Key);
    }

    public GDEFanData getFanData()
    {
        return FanData;
    }

    public GDEItemData setgetItemData(string Key)
    {
        return getData<GDEItemData>(Key);
    }

    public GDEMemberData setGetMemberData(string Key)
    {
        return getData<GDEMemberData>(Key);
    }

    public GDEDeveloperCommentData setGetDeveloperData(string Key)
    {
        return getData<GDEDeveloperCommentData>(Key);
    }
}
