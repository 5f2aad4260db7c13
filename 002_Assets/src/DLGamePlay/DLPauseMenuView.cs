/*
 * Empty view type for the pause menu presenter; it adds no members.
 */
using UnityEngine;

public class DLPauseMenuView : MBView {
}
