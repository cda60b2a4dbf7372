/*
 * Four menu sections, numbered from 1 rather than 0.
 */
using System;

[System.Serializable]
public enum StartMenuLevel
{
    Local= 1,
    Stats=2,
    Global=3,
    Achievements =4
}
