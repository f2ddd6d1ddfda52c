/*
 * Text mask modes with explicit values: off is 0, hard is 1, soft is 2.
 */
using UnityEngine;


namespace TMPro
{
  public enum MaskingTypes { MaskOff = 0, MaskHard = 1 , MaskSoft = 2}

}
