using Assets.SyranexAPI.Scripts;
using System;
using UnityEngine;

public class CallAds : MonoBehaviour {
    public CallAdManager m_adManager;
    public AirpushSDK.AdListenerManager ListenerManager;

    [SerializeField]
    private Camera _leftSyranexCamera;
    [SerializeField]
    private Camera _rightSyranexCamera;
    [SerializeField]
    private GameObject _eyes;

    private int _baseLayer;
    private int _baseLayerRight;
    private bool _isVideoPlay;

    private bool IsVideoCashed { get; set; }

    void Start () {
        SyranexAPI.TrialChanged += TrialChanged;
        ListenerManager.OnErrorOccurred += OnErrorOccurred;
        ListenerManager.OnAdStarted += OnAdStarted;
        ListenerManager.OnAdDestroyed += OnAdDestroyed;
        ListenerManager.OnAdCashed += AdCashed;
        // Each camera's own mask is saved, and DisableAds restores it after any ad.
        _baseLayer = _leftSyranexCamera.cullingMask;
        _baseLayerRight = _rightSyranexCamera.cullingMask;
    }

    private void TrialChanged(object sender, EventArgs e) {
        if (SyranexAPI.Instance.IsPurchased || SyranexAPI.Instance.PremiumCodeActive) return;
        Debug.Log("Start Cash!!!!");
        m_adManager.call_Vast3D();
    }

    public void CallVast3D() {
        m_adManager.call_Vast3D();
    }

    private void OnAdDestroyed() {
        DisableAds();
        // Caches the next ad after a finished one. An error restores the view but fetches nothing
        // new.
        m_adManager.call_Vast3D();
    }

    private void OnAdStarted() {
        Debug.Log("Show Video");
        // Mask 1 << 15 (32768) makes each eye render only layer 15 while the ad plays.
        _leftSyranexCamera.cullingMask = 1 << 15; 
        _rightSyranexCamera.cullingMask = 1 << 15;

        _leftSyranexCamera.farClipPlane = 1000f;
        _rightSyranexCamera.farClipPlane = 1000f;

        _leftSyranexCamera.useOcclusionCulling = false;
        _rightSyranexCamera.useOcclusionCulling = false;

        RenderSettings.fog = false;
        _eyes.SetActive(false);
        AudioListener.pause = true;
    }

    private void OnErrorOccurred(string error) {
        DisableAds();
    }

    private void AdCashed() {
        IsVideoCashed = true;
    }

    public void ShowVideo() {
        if (SyranexAPI.Instance.IsPurchased || SyranexAPI.Instance.PremiumCodeActive) return;
        Debug.Log("SHOW ADS AND CHABHE LAYER");
        _isVideoPlay = true;
        m_adManager.call_ShowCachedAd();
    }

    /// <summary>
    /// Unlike ShowVideo, skips the purchase and premium-code check.
    /// </summary>
    public void ForceShowVideo() {
        _isVideoPlay = true;
        m_adManager.call_ShowCachedAd();
    }

    private void DisableAds() {
        _leftSyranexCamera.cullingMask = _baseLayer;
        _rightSyranexCamera.cullingMask = _baseLayerRight;

        // Restore writes fixed values (2000, occlusion on, fog on) rather than the values each
        // camera had before the ad.
        _leftSyranexCamera.farClipPlane = 2000f;
        _rightSyranexCamera.farClipPlane = 2000f;

        _leftSyranexCamera.useOcclusionCulling = true;
        _rightSyranexCamera.useOcclusionCulling = true;

        RenderSettings.fog = true;
        AudioListener.pause = false;
        _eyes.SetActive(true);
    }
}
