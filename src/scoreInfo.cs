/*
 * Serializable record that pairs a name with an array of score strings.
 */
using System;

[System.Serializable]
public class scoreInfo
{
    public String name;
    public String[] score;
}
