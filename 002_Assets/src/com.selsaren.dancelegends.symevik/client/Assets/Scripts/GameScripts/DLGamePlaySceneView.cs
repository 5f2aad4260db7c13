/*
 * Empty view type that gives the gameplay scene presenter its view.
 */
using UnityEngine;

public class DLGamePlaySceneView : MBView
{
}
