/*
 * Level-and-index pair naming one move slot in a choreography; two refs are equal when both
 * numbers match.
 */
using System;

public class DLMoveRef
{
    private int m_level;
    private int m_index;

    public DLMoveRef(int level, int index)
    {
        m_level = level;
        m_index = index;
    }

    public int Level { get { return m_level; } }
    public int Index { get { return m_index; } }

    public override bool Equals(System.Object o)
    {
        if (this == o)
        {
            return true;
        }

        DLMoveRef that = o as DLMoveRef;
        if (that == null)
        {
            return false;
        }

        return Level == that.Level && Index == that.Index;
    }

    public override int GetHashCode()
    {
        // Level 2, index 3 gives 3 << 2 = 12; equal refs always hash alike, though different refs
        // can collide.
        return Index << Level;
    }

    public override string ToString()
    {
        return "MoveRef[level=" + Level + ", index=" + Index + "]";
    }
}
