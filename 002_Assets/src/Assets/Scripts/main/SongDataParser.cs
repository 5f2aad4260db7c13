/*
 * Parser contract: ReadTo reads a song from a TextReader, then exposes the gameplay data, the
 * length and any error.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public interface SongDataParser
{
    bool ReadTo(SongModel song, TextReader reader);
    SongGamePlayData GamePlayData { get; }
    float SongLength { get; }
    bool IsError { get; }
    string Error { get; }
}
