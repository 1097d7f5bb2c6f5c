/*
 * Switches the game into IPL mode, sends two map-reduce requests that total supporters and daily
 * runs per registered team, and tracks whether the MainMenu scene is loaded. The scene handlers
 * are subscribed in OnEnable and flip the static StadiumRotation.IS_MAINMENU_LOADED when that
 * scene loads or unloads, so other code can read it.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;

public partial class GameManager : MonoBehaviour
{
    #region delegates_and_events_and_Enums

    /// <summary>
    /// Tags each map-reduce request with which per-team total it computes; CallMapRequest sends one
    /// request per value it uses.
    /// </summary>
    public enum TypeOfMapReduceRequest
    {
        TOTALDAILYRUNS, TOTALSUPPORTER, TOURNAMENTTOTALSCORE
    }
    #endregion delegates_and_events_and_Enums

    #region system_callbacks

    /// <summary>
    /// Clears the fun, tournament and weekly flags before setting isPlayingIPL, so IPL is the only
    /// mode left on, then returns to the main menu state.
    /// </summary>
    public void LoadIPL_Tournament()
    {
        DataPrefix = "IPL";
        isVunglePlayedForFreeCoins = false;
        IngameFlag = false;
        isFunMode = false;
        isPlayingTournament = false;
        isPlayingWeekly_Tournament = false;
        // PlayerPrefs has no bool setter, so the weekly flag is stored as 1 or 0; on this path it
        // is always 0.
        PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament == true ? 1 : 0);
        isPlayingIPL = true;
        GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
    }
    public static string GroupATeamTime
    {
        get; set;
    }
    public static string GroupBTeamTime
    {
        get; set;
    }
    public void UpdateTimeFromServer()
    {
    }
    public void GetTimeTableOfIPL()
    {
    }
    public void CallMapRequest()
    {
        try
        {
            // Each map emits the team as key with its value, and the reduce sums the values per
            // team; a team emitting counts 3 and 5 totals 8.
            SharedInstance.FindObjectByMapReduce("function map(){ emit(this.registeredTeam,this.count);}", "function sum(registeredTeam, count){        return Array.sum(count);}", TypeOfMapReduceRequest.TOTALSUPPORTER);
            SharedInstance.FindObjectByMapReduce("function map(){ emit(this.registeredTeam,this.dailyRuns);}", "function sum(registeredTeam, dailyRuns){        return Array.sum(dailyRuns);}", TypeOfMapReduceRequest.TOTALDAILYRUNS);
        }
        catch (Exception e)
        {
            Debug.Log("Exception occur" + e.Message);
        }


    }
    public void CallBeforeSettingT20_FIXTURE_SCREEN()
    {
    }
    public IEnumerator Loader()
    {
        // With more than one group the fixture screen sits at Y 0; with one group or none it is
        // offset to 34.12.
        if (groupTeams.Count > 1)
        {
            T20_FIXTURE_SCREEN_YPos = 0;
        }
        else
        {
            T20_FIXTURE_SCREEN_YPos = 34.12f;

        }

        UpdateTimeFromServer();
        // Returns null instead of yielding, so the work above runs when Loader is called and there
        // is nothing to iterate.
        return null;
    }
    public void PostIPLDataToServer()
    {
    }
    public void PostTotalRunIplToServer()
    {
    }
    #endregion system_callbacks

    #region public_API
    /// <summary>
    /// Replaces every '/' with '_', so "a/b/c" becomes "a_b_c".
    /// </summary>
    public static string ReplaceString(string p)
    {
        StringBuilder strbld = new StringBuilder(p);
        strbld.Replace('/', '_');
        return strbld.ToString();
    }
    #endregion public_API

    #region Backend_Services

    public void FindObjectByMapReduce(string mapFunction, string ReduceFunction, TypeOfMapReduceRequest maprequest)
    {
    }
    #endregion Backend_Services

    #region updated
    public void AddPopupMessage(string message, float duration)
    {
    }
    #endregion updated
    #region events_callbacks

    #endregion events_callbacks

    #region helper/local_methods

    #endregion helper/local_methods
    private void OnEnable()
    {
        // The handlers compare by scene name, so only a scene named "MainMenu" changes the flag.
        SceneManager.sceneLoaded += SceneManager_sceneLoaded;
        SceneManager.sceneUnloaded += SceneManager_sceneUnloaded;
    }

    private void SceneManager_sceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if(scene.name == "MainMenu")
        {
            StadiumRotation.IS_MAINMENU_LOADED = true;
        }
    }
    private void SceneManager_sceneUnloaded(Scene scene)
    {
        if(scene.name == "MainMenu")
        {
            // Clearing it on unload keeps the flag matching whether the menu scene is currently
            // present.
            StadiumRotation.IS_MAINMENU_LOADED = false;
        }
    }
    public static string temppass11 = string.Empty;
}
