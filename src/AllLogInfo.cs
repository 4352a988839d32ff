/*
 * Holds one log entry's type and text, plus an emoji name that defaults to empty.
 */
using UnityEngine;
using System;

public struct AllLogInfo
{
    public AllLogType Type;
    public string Text;
    public string emoji;

    public AllLogInfo(AllLogType _Type, string _Text, string emoji = "")
    {
        Type = _Type;
        Text = _Text;
        this.emoji = emoji;
    }
}
