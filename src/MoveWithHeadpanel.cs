/*
 * Keeps a panel circling the head while the user looks level, and raises it as a menu when the
 * user looks far enough down. Each physics step reads the head's yaw and pitch. Above the pitch
 * threshold it fades the canvas in and, on the first such step, switches to the VR input module
 * and sends an open event. Otherwise it fades out, repositions the panel and, when leaving the
 * open state, sends a close event and clears the shared icon-capture state. MenuActive limits each
 * event to one send per change of state.
 */
using Assets.SyranexAPI.Scripts;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MoveWithHeadpanel : MonoBehaviour
{
    public Transform player;
    public float radius;
    private Transform tx;
    public float initialAng;
    public Vector3 initialPos;
    public Vector3 directionVector;
    public Transform head;
    public Canvas panelCanvas;
    public Animator animatorCavnas;
    public float angleShow;
    public bool MenuActive;

    void Start()
    {

        tx = transform;

    }

    void FixedUpdate()
    {
        float yRotHead = head.rotation.eulerAngles[1];

        // Yaw is converted to radians and offset by initialAng, which is already in radians: yaw 0
        // with initialAng 0 gives (1,0,0), yaw 90 gives (0,0,-1).
        directionVector = new Vector3(Mathf.Cos((yRotHead * Mathf.PI / 180) + initialAng), 0, -Mathf.Sin((yRotHead * Mathf.PI / 180) + initialAng));
        Debug.DrawRay(head.transform.position, head.transform.forward * 1000, Color.red, 3);
        // Euler pitch runs 0 to 360, with values below 180 tilting down; with angleShow 30, pitch
        // 45 opens the menu, while 350 (looking up) does not.
        if (head.rotation.eulerAngles[0] > angleShow && head.rotation.eulerAngles[0] < 180)
        {
            animatorCavnas.SetBool("Fade", true);
            if (!MenuActive)
            {
                Debug.Log("Opening menu");
                MenuActive = true;
                SetVrInputModule();
                var openArgs = new string[10];
                openArgs[0] = "AdvSphereMenu";
                openArgs[1] = "Open";
                SyranexAPIEvents.Instance.SendCustomEvent((int)CustomEventManager.SphereAdEvents.ObjectAction, openArgs, string.Empty);
            }

        }
        else
        {
            animatorCavnas.SetBool("Fade", false);
            tx.position = initialPos + radius * directionVector;
            // Points the panel's forward axis from the player towards the panel.
            transform.rotation = Quaternion.LookRotation(transform.position - player.position);

            if (MenuActive)
            {
                Debug.Log("Closing menu");
                MenuActive = false;
                 var closeArgs = new string[10];
                 closeArgs[0] = "AdvSphereMenu";
                 closeArgs[1] = "Close";
                 SyranexAPIEvents.Instance.SendCustomEvent((int)CustomEventManager.SphereAdEvents.ObjectAction, closeArgs, string.Empty);
                 if(CustomEventManager.Instance.IconCaptured)
                 {
                  var iconArgs = new string[10];
                  iconArgs[0] = "RCoasterIcon";
                  iconArgs[1] = "NoClick";
                  // Seconds elapsed since the icon was captured.
                  iconArgs[2] = (Time.time - CustomEventManager.Instance.IconCaptureTime).ToString();
                  SyranexAPIEvents.Instance.SendCustomEvent((int)CustomEventManager.SphereAdEvents.ObjectAction, iconArgs, string.Empty);
                 }
                // Reset even when nothing was captured, so the next menu opening starts clean.
                CustomEventManager.Instance.IconCaptured = false;
                CustomEventManager.Instance.IconCaptureTime = 0;
            }
        }
    }

    void SetVrInputModule()
    {
        var vrInputModule = FindObjectOfType<VRInputModule>();
        var stdInputModule = FindObjectOfType<StandaloneInputModule>();
        stdInputModule.enabled = false;
        vrInputModule.enabled = true;
    }

}
