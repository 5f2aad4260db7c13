// Stand-in for EZ GUI's EZTransition: a set of animations on a subject. Here a transition ends at
// once: Start puts the subject in its end state and calls the end delegates.
using System.Collections.Generic;
using UnityEngine;

public class EZTransition
{
	public delegate void OnTransitionEndDelegate(EZTransition transition);

	public string name;
	List<AnimParams> m_elements = new List<AnimParams>();
	GameObject m_mainSubject;
	OnTransitionEndDelegate m_endDelegates;

	public EZTransition(string name)
	{
		this.name = name;
	}

	public GameObject MainSubject
	{
		get{ return m_mainSubject; }
		set{ m_mainSubject = value; }
	}

	public AnimParams AddElement(EZAnimation.ANIM_TYPE type)
	{
		AnimParams p = new AnimParams(type);
		m_elements.Add(p);
		return p;
	}

	public void AddTransitionEndDelegate(OnTransitionEndDelegate del)
	{
		m_endDelegates += del;
	}

	public void RemoveTransitionEndDelegate(OnTransitionEndDelegate del)
	{
		m_endDelegates -= del;
	}

	public void Start()
	{
		if(m_mainSubject != null){
			foreach(AnimParams p in m_elements){
				p.End(m_mainSubject.transform);
			}
		}
		if(m_endDelegates != null){
			m_endDelegates(this);
		}
	}
}
