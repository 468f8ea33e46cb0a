/*
 * Bridges to a JavaScript API on the hosting web page. Start asks the page to initialise it and to
 * call OnKongregateAPILoaded on this object by name, and DontDestroyOnLoad keeps that object alive
 * across scene loads. Player details are kept in static fields, and until the callback runs
 * isKongregate stays false and the stat submissions do nothing.
 */
using UnityEngine;

public class KongregateAPI : MonoBehaviour {

    public static bool isKongregate = false;    
    public static string UserName = "Guest";
    public static int UserID = 0;
    public static string GameAuthToken = string.Empty;

    // Use this for initialization
    void Awake()
    {   // Persist through loading
        DontDestroyOnLoad(this);
    }

    void Start()
    {   // Find our asset and initialize the API
        Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){ "
            + "kongregateUnitySupport.initAPI('" + gameObject.name
            + "', 'OnKongregateAPILoaded');};");
    }


    // Update is called once per frame
    void Update()
    {

    }

    public void OnKongregateAPILoaded(string userInfoString)
    {
        isKongregate = true;
        // Expects at least three '|'-separated fields in the form id|name|token, where the first
        // must parse as an integer.
        string[] parameters = userInfoString.Split("|"[0]);
        UserID = int.Parse(parameters[0]);
        UserName = parameters[1];
        GameAuthToken = parameters[2];
    }

    public void LevelStarted() {
        if(isKongregate)
            Application.ExternalCall("kongregate.stats.submit", "StartAnyGame", 1);
    }


    public void CompletedAnyGame() {
        if (isKongregate) {
            Application.ExternalCall("kongregate.stats.submit", "CompletedAnyGame", 1);
            Application.ExternalCall("kongregate.stats.submit", "TotalCompleted", 1);
        }
    }
    


}
