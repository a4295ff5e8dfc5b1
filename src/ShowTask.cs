/*
 * When an object whose root is tagged "Player" enters this trigger, shows the task text through
 * the canvas UI and enables a scale tween on one control button picked by the flags. It then turns
 * off its box collider so it fires once. Start must run first to cache the UI script and buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowTask : MonoBehaviour
{
    public string task;
    private UIScript canvasScript;
    private Transform controlCanvas;
    private TweenScale lockBtn;
    private TweenScale punchBtn;
    private TweenScale actionBtn;
    private TweenScale rollBtn;
    private TweenScale jumpBtn;

    /// <summary>
    /// Only the first true flag, in the order lock, punch, action, roll, jump, takes effect.
    /// </summary>
    public bool isLock, isPunch, isAction, isRoll, isJump;

    void Start()
    {
        canvasScript = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
        controlCanvas = GameObject.FindGameObjectWithTag("MC").transform;
        // The child indices must match the button order under the "MC" object.
        lockBtn = controlCanvas.GetChild(7).GetComponent<TweenScale>();
        punchBtn = controlCanvas.GetChild(9).GetComponent<TweenScale>();
        actionBtn = controlCanvas.GetChild(4).GetComponent<TweenScale>();
        rollBtn = controlCanvas.GetChild(3).GetComponent<TweenScale>();
        jumpBtn = controlCanvas.GetChild(8).GetComponent<TweenScale>();
    }

    void OnTriggerEnter(Collider other)
    {
        // Checking the root tag lets any child collider of the player count.
        if (other.transform.root.tag == "Player")
        {
            canvasScript.ShowTaskBar(task);

            if (isLock)
            {
                lockBtn.enabled = true;
                StartCoroutine(DisableAfterDelay(lockBtn));
            }
            else if (isPunch)
            {
                punchBtn.enabled = true;
                StartCoroutine(DisableAfterDelay(punchBtn));
            }
            else if (isAction)
            {
                // No coroutine is started here, so the action tween stays enabled.
                actionBtn.enabled = true;
            }
            else if (isRoll)
            {
                rollBtn.enabled = true;
                StartCoroutine(DisableAfterDelay(rollBtn));
            }
            else if (isJump)
            {
                jumpBtn.enabled = true;
                StartCoroutine(DisableAfterDelay(jumpBtn));
            }

            GetComponent<BoxCollider>().enabled = false;
        }
    }

    IEnumerator DisableAfterDelay(TweenScale t)
    {
        // Each tween is switched off after two seconds.
        yield return new WaitForSeconds(2);
        t.enabled = false;
    }
}
