/*
 * A navigation place named "handle_selection", exposed as the shared PLACE instance.
 */
using UnityEngine;
using System.Collections.Generic; /* List<> */

public class HandleSelectionScreen : Place
{
  protected HandleSelectionScreen() : base("handle_selection") {}
  public static readonly HandleSelectionScreen PLACE = new HandleSelectionScreen();
}
