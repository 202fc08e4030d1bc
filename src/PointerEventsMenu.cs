/*
 * Handles menu pointer events: opening a URL, and a quit button that sends analytics events and
 * then loads scene 3 asynchronously. While that load runs, Update scales a progress bar by the
 * load progress. The startedLoad flag lets clickQuitApp report and load only once. Quitting the
 * application sends its own hard-exit event instead.
 */
using UnityEngine;
using Assets.SyranexAPI.Scripts;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class PointerEventsMenu : MonoBehaviour
{
    public Transform CanvasAnchorLeft;

    private bool startedLoad = false;
    public float PBarWidth;
    public float PBarHeight;
    public GameObject ProgressBar;
    public RectTransform PBarFront;
    private AsyncOperation asyncLoad;

    public void OpenLink(string link)
    {
        Application.OpenURL(link);
       
    }
    void Start(){
    }
    void OnApplicationQuit()
    {   
        // The ObjectAction event gets three filled fields; the other seven slots stay null.
        string[] customData = new string[10];
        customData[0] = "AdvSphere1";
        customData[1] = "HardExit";
        // Seconds spent in this scene before the application quit.
        customData[2] = Time.timeSinceLevelLoad.ToString();
        SyranexAPIEvents.Instance.SendCustomEvent((int)CustomEventManager.SphereAdEvents.ObjectAction, customData, string.Empty);
    }

    public void clickQuitApp()
    {
        // Repeat clicks after the load has started return here, so events are not sent twice.
        if (startedLoad)
            return;
        string[] customData = new string[10];
        customData[0] = "RCoasterIcon";
        customData[1] = "Click";
        // Seconds since CustomEventManager recorded IconCaptureTime, sent as text.
        customData[2] = (Time.time - CustomEventManager.Instance.IconCaptureTime).ToString();
        SyranexAPIEvents.Instance.SendCustomEvent((int)CustomEventManager.SphereAdEvents.ObjectAction, customData, string.Empty);
        
        string[] customData1 = new string[10];
        customData1[0] = "AdvSphere1";
        customData1[1] = "MenuExit";
        customData1[2] = Time.timeSinceLevelLoad.ToString();
        SyranexAPIEvents.Instance.SendCustomEvent((int)CustomEventManager.SphereAdEvents.ObjectAction, customData1, string.Empty);

      

        // Sends one HitMap event per heat-map entry: object name and its value.
        foreach (KeyValuePair<GameObject, float> entry in CustomEventManager.Instance.HeatMapDict)
        {
            string[] heatMapData = new string[10];
            heatMapData[0] = "AdvSphere1";
            heatMapData[1] = entry.Key.name;
            heatMapData[2] = entry.Value.ToString();
            SyranexAPIEvents.Instance.SendCustomEvent((int)CustomEventManager.SphereAdEvents.HitMap, heatMapData, string.Empty);
        }
        StartCoroutine(LoadAsync());
        startedLoad = true;
    }
    IEnumerator LoadAsync()
    {
        // The bar is shown before the load begins so Update has something to resize.
        ProgressBar.SetActive(true);
        asyncLoad = SceneManager.LoadSceneAsync(3);
        asyncLoad.allowSceneActivation = true;
        yield return asyncLoad;
        Debug.Log("Loading complete");
    }

    void Update()
    {
        // asyncLoad stays null until LoadAsync runs, so the bar is untouched before the click.
        // Progress 0.5 with PBarWidth 200 gives a width of 100.
        if (asyncLoad != null)
            PBarFront.sizeDelta = new Vector2(asyncLoad.progress * PBarWidth, PBarHeight);
    }
}
