/*
 * Serializable record holding a config string plus fifteen numbered string fields, AI_1 through
 * AI_15, each kept as text.
 */
using UnityEngine;
using System;
[Serializable]
public class AIConfigure 
{
    public string config;
    public string AI_1;
    public string AI_2;
    public string AI_3;
    public string AI_4;
    public string AI_5;
    public string AI_6;
    public string AI_7;
    public string AI_8;
    public string AI_9;
    public string AI_10;
    public string AI_11;
    public string AI_12;
    public string AI_13;
    public string AI_14;
    public string AI_15;
}
