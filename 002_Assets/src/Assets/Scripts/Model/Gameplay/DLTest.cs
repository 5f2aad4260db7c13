/*
 * A parameterless test returning pass or fail, run by DLAbstractTest.RunTest.
 */
using UnityEngine;

public delegate bool DLTest();
