/*
 * View contract that exposes a song-management screen's top logo and its back and home buttons.
 */
using UnityEngine;

public interface SongMgmtScreenView : View
{
  PackedSprite TopLogo { get; }
  UIButton BackButton { get; }
  UIButton HomeButton { get; }
}
