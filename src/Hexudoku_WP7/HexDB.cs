/*
 * Sends game events to a web service as HTTP GET requests whose query strings are built by joining
 * the arguments. Each method is an iterator, so nothing is sent until it is enumerated, for
 * example by StartCoroutine. It finishes once the WWW request completes, and the reply is never
 * read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HexDB {

	private static string URL = "http://hexgame.example/Hexudoku.asmx/";

    public static IEnumerator CheckUser(int id, string userName) {
        string url = URL + "UpdateUser?kongUserId=" + id.ToString() + "&KongUserName=" + userName;
        WWW www = new WWW(url);
        yield return www;
    }

    public static IEnumerator SavePuzzel(string complete, string starting, string difficulity) {
        string url = URL + "NewPuzzel?complete=" + complete +"&starting="+ starting +
                        "&difficuilty="+ difficulity;
        WWW www = new WWW(url);        
        yield return www;
    }

    public static IEnumerator KongComplete(int KongID, string starting, string duration) {
        string url = URL + "KongComplete?KongID=" + KongID.ToString() +
                              "&Starting=" + starting + "&duration=" + duration;
        WWW www = new WWW(url);
        
        yield return www;
    }

}
