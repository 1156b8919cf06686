/*
 * Mini-game score data: a list wrapper and an entry with nick, score and two date strings, each
 * with an empty constructor for deserialization.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;
using I2.Loc;

[Serializable]
public class MiniGameResults
{
    public List<MiniGameResult> scores;

    public MiniGameResults() { }
}

[Serializable]
public class MiniGameResult
{
    public string nick;
    public long score;
    public string date;
    public string created_at;

    public MiniGameResult() { }
}
