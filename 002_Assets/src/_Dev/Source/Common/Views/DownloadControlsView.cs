/*
 * Holds the download and delete buttons, the verifying, queued and downloading labels, a verifying
 * animation and a progress bar, all exposed read-only for a presenter to drive. Two button colours
 * are set per instance: semi-transparent white for reachable and black for unreachable.
 */
using UnityEngine;

public class DownloadControlsView : MBView
{
	public UIButton m_downloadButton;
	public UIButton m_deleteButton;
	public SpriteText m_verifyingLabel;
	public SpriteText m_queuedLabel;
	public SpriteText m_downloadingLabel;
	/// <summary>
	/// An alpha of 0.6 leaves the white tint at 60 percent opacity.
	/// </summary>
	public Color m_reachableButtonColor = new Color(1f, 1f, 1f, 0.6f);
	public Color m_unreachableButtonColor = Color.black;
	public PackedSprite m_verifyingAnim;
	public UIProgressBar m_downloadingProgressBar;

	public Color ReachableButtonColor
	{
		get
		{
			return m_reachableButtonColor;
		}
	}

	public Color UnreachableButtonColor
	{
		get
		{
			return m_unreachableButtonColor;
		}
	}

	public UIProgressBar DownloadingProgressBar
	{
		get
		{
			return m_downloadingProgressBar;
		}
	}

	public PackedSprite VerifyingAnim
	{
		get
		{
			return m_verifyingAnim;
		}
	}

	public SpriteText VerifyingLabel
	{
		get
		{
			return m_verifyingLabel;
		}
	}

	public SpriteText QueuedLabel
	{
		get
		{
			return m_queuedLabel;
		}
	}

	public SpriteText DownloadingLabel
	{
		get
		{
			return m_downloadingLabel;
		}
	}

	public UIButton DownloadButton
	{
		get
		{
			return m_downloadButton;
		}
	}

	public UIButton DeleteButton
	{
		get
		{
			return m_deleteButton;
		}
	}

	public override void Reset()
	{
		m_downloadingProgressBar.Start();
	}
}
