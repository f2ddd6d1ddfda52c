/*
 * Event kinds for a distance transform computation: processing or completed.
 */
using UnityEngine;
using UnityEngine.Events;

namespace TMPro
{
    public enum Compute_DistanceTransform_EventTypes { Processing, Completed }

}
