/*
 * Publishes the most recently started instance through a static field.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager admanager_obj;

    void Start()
    {
        admanager_obj = this;
    }
}
