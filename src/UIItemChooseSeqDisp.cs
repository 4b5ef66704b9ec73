/*
 * Holds a reference to a UISeqController for other code to use.
 */
using UnityEngine;

public class UIItemChooseSeqDisp : MonoBehaviour {

    public UISeqController SeqController;
}
