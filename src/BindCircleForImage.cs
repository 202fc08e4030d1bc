/*
 * Drives a timed click on a UI target. prepareToClick or prepareToClickSlider resets the timer and
 * shows the two ring images. Each FixedUpdate then grows the shared value from elapsed time times
 * speed, filling both rings radially and shading them from start to end colour. Once value would
 * pass endValue plus 0.2, a button target gets one submit event, and undoClick hides the rings and
 * parks the timer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Unity adds a Scrollbar to the object when this component is added, if it has none.
/// </summary>
[RequireComponent(typeof(Scrollbar))]

public class BindCircleForImage : MonoBehaviour
{
    #region Member Variables

    [SerializeField]
    private Image CircleImage;   // Assign in inspector
    [SerializeField]
    private Image CircleImage2;   // Assign in inspector
    [SerializeField]
    private Color start;         // Any start colour
    [SerializeField]
    private Color end;           // Any end colour
    /// <summary>
    /// Holds the ring colour computed in the latest fixed step.
    /// </summary>
    [SerializeField]
    private Color current;

    public float initialValue;

    public float endValue;

    public float value;

    public float elapsed;

    public float speed;

    public Button selectedButton;

    public Slider selectedSlider;

    public PointerEventData pointer;

    public float DelayTimeBeforeWork;

    public Image Image1;

    public Image Image2;

    public bool isButton;

    public PointerEventData lookData;

    private bool _guiRaycastHit;

    public Canvas pointerCanvas;

    public float FinalTime;

    public float lasTimeTrigger;

    private bool wasTriggered;

    private bool notDoubleClick;

    #endregion


    private void Start()
    {
        Debug.Log(SystemInfo.deviceUniqueIdentifier);

        CircleImage.type = UnityEngine.UI.Image.Type.Filled;
        CircleImage.fillMethod = UnityEngine.UI.Image.FillMethod.Radial360;
        CircleImage.fillOrigin = (int)UnityEngine.UI.Image.Origin360.Bottom;

        CircleImage2.type = UnityEngine.UI.Image.Type.Filled;
        CircleImage2.fillMethod = UnityEngine.UI.Image.FillMethod.Radial360;
        CircleImage2.fillOrigin = (int)UnityEngine.UI.Image.Origin360.Bottom;

        // Speed is fill per second, so FinalTime 2 gives 0.5 and value reaches 1 after 2 seconds;
        // setFocusTime can later replace it.
        speed = 1f/FinalTime;

        wasTriggered = false;

        // Set far in the past so the first prepareToClick is not treated as a repeat call.
        lasTimeTrigger = -100f;
        notDoubleClick = true;
    }

    private void FixedUpdate()
    {
        pointer = new PointerEventData(EventSystem.current);

        elapsed += Time.fixedDeltaTime;

        // With endValue 1 and speed 0.5, value follows time until 2.4 seconds; after that the else
        // branch runs and value keeps its last number.
        if(elapsed*speed < endValue+0.2f)
        {
            value = elapsed*speed;
        }
        else
        {
            // The elapsed limit of 50000 excludes the parked state set by undoClick, and
            // wasTriggered limits the submit to one per prepareToClick.
            if(elapsed*speed > (endValue+0.2f) && elapsed < 50000 && pointerCanvas.enabled && wasTriggered == false && notDoubleClick)
            {
                if(isButton)
                {
                    ExecuteEvents.Execute(selectedButton.gameObject, pointer, ExecuteEvents.submitHandler);
                    wasTriggered = true;
                }
                // Also runs for sliders, so a slider target only gets its rings hidden when time
                // is up.
                undoClick();
            }
        }
        // The fill never drops to zero, so a sliver stays visible at the start.
        CircleImage.fillAmount = Mathf.Max(value, 0.001f);
        CircleImage.color = Color.Lerp(start, end, value);
        CircleImage2.fillAmount = Mathf.Max(value, 0.001f);
        CircleImage2.color = Color.Lerp(start, end, value);
        current = Color.Lerp(start, end, value);
    }

    public void prepareToClick(Button button)
    {
        elapsed = 0f;
        Image1.enabled = true;
        Image2.enabled = true;
        isButton = true;
        selectedButton = button;
        wasTriggered = false;

        Debug.Log("Icon Look!");

        // Fibrum Event
        CustomEventManager.Instance.IconCaptured = true;
        CustomEventManager.Instance.IconCaptureTime = Time.time;
        string[] eventParameters = new string[10];
        eventParameters[0] = "AdvSphereMenu";
        Assets.SyranexAPI.Scripts.SyranexAPIEvents.Instance.SendCustomEvent((int)CustomEventManager.SphereAdEvents.ViewFocus, eventParameters, string.Empty);

        // A second call within 0.2 seconds of the last one clears notDoubleClick, and FixedUpdate
        // then sends no submit for this focus.
        if(Time.time - lasTimeTrigger > 0.2f)
        {
            notDoubleClick = true;
        }
        else
        {
            notDoubleClick = false;
        }

        lasTimeTrigger = Time.time;
    }

    public void prepareToClickSlider(Slider slider)
    {
        elapsed = 0f;
        Image1.enabled = true;
        Image2.enabled = true;
        // Sliders get no submit, and wasTriggered and notDoubleClick keep their earlier values.
        isButton = false;
        selectedSlider = slider;
    }

    public void undoClick()
    {
        // Puts elapsed far past 50000, so FixedUpdate neither grows value nor triggers until a
        // prepare call resets it.
        elapsed = 20000000f;
        Image1.enabled = false;
        Image2.enabled = false;
    }

    public void goTovideoAdd()
    {
        undoClick();
    }

    public void setFocusTime(Slider slider)
    {
        // Slider 0 gives speed 0.6, 0.5 gives 1.1 and 1 gives 1.6, replacing the speed derived
        // from FinalTime.
        speed = 1.1f + (slider.value-0.5f);
    }
}
