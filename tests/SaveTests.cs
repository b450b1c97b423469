/*
 * Checks that UsersData survives the round trip through PlayerPrefs. It also checks that backing
 * out of the menus and pressing escape saves the chosen mode and bus for the next run. Finally,
 * LoadFromXMLString must reject bad XML with InvalidOperationException.
 */
using System;
using UnityEngine;
using Xunit;

public class SaveTests
{
    [Fact]
    public void ProgressRoundTripsThroughPlayerPrefs()
    {
        new Session();
        var saved = new UsersData { CurrLevel = 4, BusNo = 0, LevelTimer = 33, TimeMode = true, isCurrLevelCleared = true, L5_Unlocked = true };

        Utilz.SerializeObject(saved);
        UsersData read = Utilz.LoadFromXMLString(PlayerPrefs.GetString(Utilz.serializeObjPrefs));

        // Flags that were never set, such as L6_Unlocked, must read back false.
        Assert.Equal((4, 0, 33, true, true, true, false), (read.CurrLevel, read.BusNo, read.LevelTimer, read.TimeMode, read.isCurrLevelCleared, read.L5_Unlocked, read.L6_Unlocked));
    }

    [Fact]
    public void TheQuitPromptWritesTheSaveAndTheNextRunReadsIt()
    {
        var game = new Session();
        game.Do("wait 7", "tap OnPlayGame", "tap timeMode", "tap Select_MetroBus", "tap backFromLeveltoBus",
            "tap backFromBusMenutoTime", "tap backFromTimeModeotMain", "key escape");

        // keepSave leaves the file written on escape, so BusNo 0 and TimeMode true come from the
        // choices made before it, not from the defaults of 2 and false.
        new Session(keepSave: true);

        Assert.Equal(0, Utilz.ins.BusNo);
        Assert.True(Utilz.ins.TimeMode);
    }

    [Fact]
    public void MalformedOrDtdSavesThrow()
    {
        // A non-integer field, truncated XML and an entity declared in a DTD must each throw.
        Assert.Throws<InvalidOperationException>(() => Utilz.LoadFromXMLString("<UsersData><BusNo>x</BusNo></UsersData>"));
        Assert.Throws<InvalidOperationException>(() => Utilz.LoadFromXMLString("<UsersData><BusNo>1"));
        Assert.Throws<InvalidOperationException>(() => Utilz.LoadFromXMLString("<!DOCTYPE UsersData [<!ENTITY e \"1\">]><UsersData><BusNo>&e;</BusNo></UsersData>"));
    }
}
