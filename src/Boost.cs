/*
 * Each frame, Update starts a coroutine that waits for the frame's end, then derives a boost from
 * the sibling Drivetrain's rpm and writes it to both the global PlayMaker float
 * EnginePowerMultiplier and Drivetrain.powerMultiplier.
 */
using System.Collections;
using HutongGames.PlayMaker;
using UnityEngine;

namespace TurboForSatsuma
{
    class Boost : MonoBehaviour
    {
        private void Update()
        {
            StartCoroutine(boost());
        }

        private IEnumerator boost()
        {
            yield return new WaitForEndOfFrame();

            // An exact float match on 0.2 replaces both values: rpm 3500 gives 1 + 0.25 = 1.25,
            // and rpm of 7000 or more caps at 1.5.
            if (gameObject.GetComponent<Drivetrain>().revLimiterTime == 0.2f)
            {
                FsmVariables.GlobalVariables.FindFsmFloat("EnginePowerMultiplier").Value =
                    1 + Mathf.Clamp(gameObject.GetComponent<Drivetrain>().rpm / 14000, 0, 0.5f);
                gameObject.GetComponent<Drivetrain>().powerMultiplier =
                    1 + Mathf.Clamp(gameObject.GetComponent<Drivetrain>().rpm / 14000, 0, 0.5f);
            }
            else
            {
                // Otherwise the clamped term is added to the current values instead of replacing
                // them.
                FsmVariables.GlobalVariables.FindFsmFloat("EnginePowerMultiplier").Value +=
                    Mathf.Clamp(gameObject.GetComponent<Drivetrain>().rpm / 14000, 0, 0.5f);
                gameObject.GetComponent<Drivetrain>().powerMultiplier +=
                    Mathf.Clamp(gameObject.GetComponent<Drivetrain>().rpm / 14000, 0, 0.5f);
            }
        }
    }
}
