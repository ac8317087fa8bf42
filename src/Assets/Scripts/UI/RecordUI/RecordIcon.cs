/*
 * Unity component that only stores an integer id on its GameObject.
 */
using UnityEngine;

public class RecordIcon : MonoBehaviour {
    /// <summary>
    /// Public, so Unity serializes it and shows it in the Inspector.
    /// </summary>
    public int EquitId;  
}
