/*
 * An immutable pair of error type and message, handed to HandleDownloadError and broadcast with
 * DOWNLOAD_ERROR.
 */
using UnityEngine;

public class SongDownloadError : Model
{
	string m_message;
	ErrorType m_errorType;

	public SongDownloadError(ErrorType errorType, string message)
	{
		this.m_message = message;
		this.m_errorType = errorType;
	}

	public string Message
	{
		get { return m_message; }
	}

	public ErrorType ErrorType
	{
		get { return m_errorType; }
	}
}
