/*
 * Holds one global static flag, false unless set elsewhere.
 */
using UnityEngine;

public class CyneVikSystem {

    public static bool MakeAllGeneratedTexturesReadable = false;
}
