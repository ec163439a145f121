/*
 * Registers its instance as the shared static reference while enabled.
 */
using UnityEngine;

public class CreatePrivateTableResponse : MonoBehaviour {

    public static CreatePrivateTableResponse instance;

    void OnEnable()
    {
        instance = this;
    }
    void OnDisable()
    {

    }
}
