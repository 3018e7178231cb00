/*
 * Holds one integer message id, Int_MainUIStar, equal to 3000.
 */
using UnityEngine;

public class UIMsgID
{
    public const int Int_MainUIStar = 3000;
}
