using System.Collections.Generic;
using UnityEngine;

public class GenericMonoXmlListMapper<T> : GenericMonoXmlObjectMapper<List<T>> {
	private GenericMonoXmlObjectMapper<T> m_itemMapper;

	public GenericMonoXmlListMapper(GenericMonoXmlObjectMapper<T> itemMapper) : this(null, itemMapper) {
	}

	public GenericMonoXmlListMapper(string listElemName, GenericMonoXmlObjectMapper<T> itemMapper) : base(listElemName) {
		m_itemMapper = itemMapper;
	}

	protected override void DoSelfOnStartElement(string name, IAttrList attrs) {
		if (name == m_itemMapper.ElemName) {
			m_itemMapper.Reset();
			m_itemMapper.MappingSucceeded += OnItemMappingSucceeded;
			m_itemMapper.MappingFailed += OnItemMappingFailed;
			ActivateHandlerWithElement(m_itemMapper, name, attrs);
		}
	}

	private void OnItemMappingSucceeded(object sender, T item) {
		CurMappedObject.Add(item);
		AfterItem();
	}

	private void OnItemMappingFailed(object sender, string error) {
		Debug.LogWarning("[" + Time.time + "] " + GetType() + "::OnItemMappingFailed: error=" + error);
		AfterItem();
	}

	private void AfterItem() {
		m_itemMapper.MappingSucceeded -= OnItemMappingSucceeded;
		m_itemMapper.MappingFailed -= OnItemMappingFailed;
		SetSelfActiveHandler();
	}
}
