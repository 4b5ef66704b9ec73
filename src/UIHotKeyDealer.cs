/*
 * Turns Rewired input into UnityEvent calls for a list of configured hot keys on a UI object. Each
 * frame, while IsHotKeyUsable is set, every entry that has an event is checked. An axis entry
 * fires once when the axis reaches its threshold in the threshold's direction, and it must drop
 * back before it can fire again. A button entry fires on the frame its button goes down. The
 * Rewired player is fetched in Start, and Update relies on it.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class UIHotKeyDealer : MonoBehaviour
{
    [Serializable]
    public class HotKeyConf
    {
        [Serializable]
        public class RunEvent : UnityEvent
        {
        }

        public RunEvent HotKeyEvent;

        public string AxisName;
        public float AxisValue;
        public string ButtonName;
        /// <summary>
        /// This latch starts true, so an axis already held past the threshold when the object
        /// starts will not fire until it is released and pushed again.
        /// </summary>
        bool _isAxisPushing = true;
        float _lastAxisVal = 0;
        public bool IsAxisPushing
        {
            get { return _isAxisPushing; }
            set { _isAxisPushing = value; }
        }
        public float LastAxisVal
        {
            get { return _lastAxisVal; }
            set { _lastAxisVal = value; }
        }
    }

    public HotKeyConf[] HotKeyConfList;

    /// <summary>
    /// Clearing this skips every check, and each axis latch stays as it was until checks resume.
    /// </summary>
    public bool IsHotKeyUsable = true;

    protected Rewired.Player rewiredPlayer;
    // Use this for initialization
    void Start()
    {
        rewiredPlayer=RewiredHelper.GetPlayer0();
    }

    // Update is called once per frame
    void Update()
    {
        if(IsHotKeyUsable && HotKeyConfList!=null)
        {
            for(int i=0; i<HotKeyConfList.Length; i++)
            {
                if (HotKeyConfList[i].HotKeyEvent != null)
                {
                    bool isInvokeEvent = false;
                    // An entry takes part in the axis check only if it has an axis name and a
                    // nonzero threshold. The sign of AxisValue picks which direction counts.
                    if (!string.IsNullOrEmpty(HotKeyConfList[i].AxisName) && HotKeyConfList[i].AxisValue != 0)
                    {
                        float axisVal = rewiredPlayer. GetAxis(HotKeyConfList[i].AxisName);
                        // For example, with AxisValue 0.5 and readings 0.2, 0.6, 0.8, 0.3, 0.7,
                        // the event fires on 0.6 and 0.7. The readings 0.2 and 0.3 clear the
                        // latch, and 0.8 is treated as still held.
                        if (HotKeyConfList[i].AxisValue>0)
                        {
                            if(axisVal>0)
                            {
                                if(axisVal>= HotKeyConfList[i].AxisValue)
                                {
                                    if (!HotKeyConfList[i].IsAxisPushing)
                                    {
                                        isInvokeEvent = true;
                                        HotKeyConfList[i].IsAxisPushing = true;
                                    }
                                }
                                else
                                {
                                    HotKeyConfList[i].IsAxisPushing = false;
                                }
                            }
                            else
                            {
                                HotKeyConfList[i].IsAxisPushing = false;
                            }
                        }
                        else if(HotKeyConfList[i].AxisValue<0)
                        {
                            if (axisVal < 0)
                            {
                                if (axisVal <= HotKeyConfList[i].AxisValue)
                                {
                                    if (!HotKeyConfList[i].IsAxisPushing)
                                    {
                                        isInvokeEvent = true;
                                        HotKeyConfList[i].IsAxisPushing = true;
                                    }
                                }
                                else
                                {
                                    HotKeyConfList[i].IsAxisPushing = false;
                                }
                            }
                            else
                            {
                                HotKeyConfList[i].IsAxisPushing = false;
                            }
                        }
                        HotKeyConfList[i].LastAxisVal = axisVal;
                    }
                    // The button check is independent of the axis check. If both trigger in the
                    // same frame, the event still fires only once.
                    if (!string.IsNullOrEmpty(HotKeyConfList[i].ButtonName))
                    {
                        if(rewiredPlayer.GetButtonDown(HotKeyConfList[i].ButtonName))
                        {
                            isInvokeEvent = true;
                        }
                    }
                    if (isInvokeEvent)
                    {
                        // The log shows ButtonName, which is empty for axis-only entries.
                        Debug.Log("HotKey Invoke: " + HotKeyConfList[i].ButtonName+" - "+gameObject.name);
                        HotKeyConfList[i].HotKeyEvent.Invoke();
                    }
                }
                
            }
        }
    }
}
