/*
 * Empty class whose behaviour comes entirely from DDOLSingleton<CoroutineController>.
 */
using UnityEngine;

public class CoroutineController : DDOLSingleton<CoroutineController>
{
}
