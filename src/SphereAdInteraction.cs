/*
 * Drives an interactive sphere. While idle, it bobs the sphere, casts a ray along CTransform's
 * forward axis, and fills a progress bar while the ray rests on an object tagged "SphereAd" and
 * the freemium root is hidden. When LookTimer exceeds LookToPressTime and TriggerLever is not
 * started, it sends a custom event, locks the lever, hides Cabin and switches to the activated
 * state. Once activated, it stops the fire particles, fades the logo materials, raises the sphere
 * shader's _Lerp over three seconds, pulls the sphere toward CTransform, and after LookNextTime
 * seconds loads scene 4 asynchronously. ResetValues restores the shared flags and material values.
 */
using Assets.SyranexAPI.Scripts;
using Assets.SyranexAPI.Scripts.Freemium;
using Assets.SyranexAPI.Scripts.UI;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SphereAdInteraction : MonoBehaviour
{
    public GameObject HUD;
    public Transform VrCamera;
    public Vector3 angle;
    public Transform CTransform;
    public Transform SpherePivot;
    private bool activated;
    private bool particlesStopped;
    public ParticleSystem Fire1;
    public ParticleSystem Fire2;
    public ParticleSystem Glow1;
    public ParticleSystem Glow2;
    public Material LogoMatBase;
    public Material LogoMatAdd;
    public Material SphereLerpMat;
    /// <summary>
    /// Time at which the three-second _Lerp ramp reaches 1.
    /// </summary>
    private float endTime;
    public float LookTimer;
    /// <summary>
    /// Activation time plus LookNextTime; the scene load starts once Time.time passes it.
    /// </summary>
    private float TimeToRestart;
    private float distanceToTarget;
    private float currentDistance;
    public UnityEngine.UI.Image ProgressbarImage;
    public ParticleSystem Fire1Flames;
    public ParticleSystem Fire2Flames;
    public float LookToPressTime;
    public float LookNextTime;
    public GameObject Cabin;
    private bool startedLoad;
    public GameObject currentHitObj;
    public GameObject Arrow;
    private int layerMask = 1 << 6;

    // Use this for initialization
    void Start()
    {
        // The HUD stays hidden until the ray first lands on the sphere.
        HUD.SetActive(false);
        distanceToTarget = Vector3.Distance(CTransform.position, SpherePivot.position);
    }

    void OnApplicationQuit()
    {
        ResetValues();
    }

    /// <summary>
    /// SetColor and SetFloat change the referenced materials themselves, so their starting values
    /// are restored on level load and on quit.
    /// </summary>
    void ResetValues()
    {
        // Clears the static flags shared with TriggerLever so a new scene starts unlocked.
        TriggerLever.IsStarted = false;
        TriggerLever.LockTrigger = false;

        LogoMatBase.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
        LogoMatAdd.SetColor("_TintColor", new Color(1f, 1f, 1f, 0.1f));

        SphereLerpMat.SetFloat("_Lerp", 0f);
    }

    void OnLevelWasLoaded()
    {
        ResetValues();
    }

    IEnumerator LoadAsync()
    {
        CustomEventManager.Instance.AdSphereLoadingStarted = Time.time;
        AsyncOperation async = Application.LoadLevelAsync(4);
        async.allowSceneActivation = true;
        yield return async;

        Debug.Log("Loading complete");
    }

    // Update is called once per frame
    void Update()
    {
        // The rotation matrix is rebuilt from the angle field every frame, in both states.
        Matrix4x4 matrix = new Matrix4x4();
        matrix.SetTRS(Vector3.zero, Quaternion.Euler(angle), Vector3.one);
        SphereLerpMat.SetMatrix("_Rotation", matrix);

        if (activated)
        {
            if (Time.time > TimeToRestart)
            {
                // Update keeps running after TimeToRestart, so startedLoad keeps the coroutine
                // from starting more than once.
                if (!startedLoad)
                {
                    SyranexController.LockCalibration = true;
                    StartCoroutine(LoadAsync());
                    startedLoad = true;
                }
            }
            if (!particlesStopped)
            {
                // Stop(true) also stops child systems; particlesStopped makes this run once.
                Fire1.Stop(true);
                Fire2.Stop(true);
                particlesStopped = true;
            }

            // Lerping by Time.deltaTime * 3 eases toward zero alpha: at 60 fps each frame closes
            // about 5% of the remaining gap.
            LogoMatBase.SetColor("_TintColor", Color.Lerp(LogoMatBase.GetColor("_TintColor"), new Color(0.5f, 0.5f, 0.5f, 0.0f), Time.deltaTime * 3f));
            LogoMatAdd.SetColor("_TintColor", Color.Lerp(LogoMatAdd.GetColor("_TintColor"), new Color(1f, 1f, 1f, 0.0f), Time.deltaTime * 3f));

            // endTime is activation plus 3, so i climbs from 0 to 1; for example, 1.5 s in, i = 1
            // - 1.5 / 3 = 0.5. Mathf.Lerp clamps, so _Lerp holds at 1 afterwards.
            float i = 1f - (endTime - Time.time) / 3f;
            SphereLerpMat.SetFloat("_Lerp", Mathf.Lerp(0f, 1f, i));

            SpherePivot.position = Vector3.Lerp(SpherePivot.position, CTransform.position, Time.deltaTime * 1.5f);
        }
        else
        {
            // Local y swings between 0.3 and 0.7 around 0.5, with a period of about 3.14 seconds.
            Vector3 position = new Vector3(SpherePivot.localPosition.x, 0.5f + Mathf.Sin(Time.time * 2f) * 0.2f, SpherePivot.localPosition.z);
            SpherePivot.localPosition = position;

            RaycastHit hit;

            // Uses the default raycast layers and unlimited distance.
            if (Physics.Raycast(CTransform.position, CTransform.forward, out hit))
            {
                GameObject go = hit.collider.gameObject;
                // A hit counts only when the object is tagged SphereAd and the freemium UI is
                // closed; anything else is handled like looking away.
                if (go.tag == "SphereAd" && !FNUIBase.Instance.FreemiumRoot.gameObject.activeSelf)
                {
                    if (Arrow.activeSelf)
                    {
                        Arrow.SetActive(false);
                    }

                    if (!HUD.activeSelf)
                    {
                        HUD.SetActive(true);
                    }
                    if (currentHitObj == null)
                    {
                        Debug.Log("AdSphere captured!");
                        currentHitObj = go;
                    }
                    // Focused particles grow and lose gravity; the miss branch restores the
                    // smaller, falling settings.
                    Glow1.startSize = 9f;
                    Glow2.startSize = 9f;
                    Fire1.gravityModifier = 0f;
                    Fire1.startSize = 12f;
                    Fire2.gravityModifier = 0f;
                    Fire2.startSize = 12f;

                    Fire1Flames.gravityModifier = 0f;
                    Fire1Flames.startSize = 6f;
                    Fire2Flames.gravityModifier = 0f;
                    Fire2Flames.startSize = 6f;

                    Fire1Flames.startLifetime = 1f;
                    Fire2Flames.startLifetime = 1f;

                    // While focused, LookTimer grows one unit per second.
                    LookTimer += Time.deltaTime;
                }
                else
                {
                    if (!Arrow.activeSelf)
                    {
                        Arrow.SetActive(true);
                    }
                    if (currentHitObj != null)
                    {
                        Debug.Log("Lost focus");
                        currentHitObj = null;
                    }
                    if (HUD.activeSelf)
                    {
                        HUD.SetActive(false);
                    }

                    // The timer decays twice as fast as it grows, and the check comes before the
                    // subtraction, so it can end one step below zero.
                    if (LookTimer > 0f)
                    {
                        LookTimer -= Time.deltaTime * 2f;
                    }
                }
            }
            else
            {
                if (!Arrow.activeSelf)
                {
                    Arrow.SetActive(true);
                }
                if (HUD.activeSelf)
                {
                    HUD.SetActive(false);
                }

                Glow1.startSize = 3f;
                Glow2.startSize = 3f;
                Fire1.gravityModifier = 0.5f;
                Fire1.startSize = 6f;
                Fire2.gravityModifier = 0.5f;
                Fire2.startSize = 6f;

                Fire1Flames.gravityModifier = 0.5f;
                Fire1Flames.startSize = 3f;
                Fire2Flames.gravityModifier = 0.5f;
                Fire2Flames.startSize = 3f;

                Fire1Flames.startLifetime = 0.5f;
                Fire2Flames.startLifetime = 0.5f;

                if (LookTimer > 0f)
                {
                    LookTimer -= Time.deltaTime * 2f;
                }

                if (currentHitObj != null)
                {
                    Debug.Log("Lost focus");

                    currentHitObj = null;
                }
            }

            // For example, LookTimer 1.5 with LookToPressTime 3 gives a half-filled bar.
            ProgressbarImage.fillAmount = LookTimer / LookToPressTime;
            // Setting activated leaves the idle branch, so this block runs once per activation.
            if (LookTimer > LookToPressTime && !TriggerLever.IsStarted)
            {
                // Only the first three of the ten slots are filled; the rest stay null.
                string[] eventParams = new string[10];
                eventParams[0] = "AdvSphere1";
                eventParams[1] = "Click";
                eventParams[2] = LookTimer.ToString();
                SyranexAPIEvents.Instance.SendCustomEvent((int)CustomEventManager.SphereAdEvents.ObjectAction, eventParams, string.Empty);

                TriggerLever.LockTrigger = true;
                Cabin.SetActive(false);

                activated = true;
                // The three seconds match the divisor used for the _Lerp ramp.
                endTime = Time.time + 3f;
                TimeToRestart = Time.time + LookNextTime;
            }
        }
    }
}
