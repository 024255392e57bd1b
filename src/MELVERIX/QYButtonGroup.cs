/*
 * Keeps a radio-style group of NGUI buttons, where each AddButton records the button, its index
 * and a value and routes its clicks here. A click passes the optional validate check and then
 * selects that button. Each selection change sets every entry's state to chosen or normal and
 * calls notify_onChanged once per entry, so the caller can restyle each button. Selection can also
 * be set by value through the comparison delegate.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace MELVERIX
{
	public class QYButtonGroup
	{
		public class GroupValue
		{
			public int id;
			public GameObject button;
			/// <summary>
			/// A QButtonIndex value set by FlipButton, chosen or normal; it starts at 0.
			/// </summary>
			public int state;
			public System.Object value;
			public QYButtonGroup buttonGroup;
			public GroupValue(int i, GameObject b, System.Object v)
			{
				id = i;
				button = b;
				state = 0;
				value = v;
				buttonGroup = null;
			}
		}
		public delegate void ButtonGroupHandler(GroupValue gv);
		public delegate bool ValidationHandler(GroupValue gv);
		public delegate int ValueComparison(System.Object v1, System.Object v2);

		[NonSerialized]
		public ButtonGroupHandler notify_onChanged = null;
		[NonSerialized]
		public ValidationHandler validate = null;
		[NonSerialized]
		public ValueComparison comparison = null;
		/// <summary>
		/// -1 means nothing is selected, and selectedValue then returns null.
		/// </summary>
		private int m_selectedIndex = -1;
		private List<GroupValue> m_group = new List<GroupValue>();

		public int selectedIndex
		{
			get
			{
				return m_selectedIndex;
			}
			set
			{
				// Goes through SetSelection with notifications on.
				SetSelection(value);
			}
		}

		public System.Object selectedValue
		{
			get
			{
				if (m_selectedIndex < 0 || m_selectedIndex >= m_group.Count)
				{
					return null;
				}
				else
				{
					return m_group[m_selectedIndex].value;
				}
			}

			set
			{
				SetSelectionWithValue(value);
			}
		}

		public List<GroupValue> buttonList
		{
			get
			{
				return m_group;
			}
		}

		public int Count()
		{
			return m_group.Count;
		}

		public void AddButton(GameObject button, System.Object value)
		{
			// The id is the entry's position in the list, so a selected index reads m_group
			// directly; ids restart at 0 after Clear.
			GroupValue gb = new GroupValue(m_group.Count, button, value);
			gb.buttonGroup = this;
			m_group.Add(gb);

			UIEventListener.Get(button).onClick = OnButtonGroupClicked;
		}

		private QYButtonGroup.GroupValue FindButton(GameObject g)
		{
			foreach (GroupValue gv in m_group)
			{
				if (gv.button == g)
				{
					return gv;
				}
			}
			return null;
		}

		protected virtual void OnButtonGroupClicked(GameObject g)
		{
			GroupValue gv = FindButton(g);
			if (gv != null)
			{
				// A validate that returns false ignores the click.
				if (validate == null || (validate != null && validate(gv)))
				{
					SetSelection(gv.id);
				}
			}
		}

		private void FlipButton(bool On, GroupValue button, ButtonGroupHandler handler)
		{
			button.state = (On ? ((int)QButtonIndex.ButtonIndex_Chosen) : ((int)QButtonIndex.ButtonIndex_Normal));
			if (handler != null)
			{
				handler(button);
			}
		}

		/// <summary>
		/// Selecting the current index does nothing; otherwise every entry is flipped and notified,
		/// e.g. selecting 1 of 3 calls the handler 3 times with only id 1 chosen.
		/// </summary>
		public void SetSelection(int select, bool ignorNotify = false)
		{
			if (select == selectedIndex)
			{
				return;
			}

			m_selectedIndex = select;
			foreach (GroupValue gv in this.buttonList)
			{
				FlipButton(select == gv.id, gv, ignorNotify ? null : notify_onChanged);
			}
		}

		/// <summary>
		/// The first entry whose comparison returns 0 is selected; with no match nothing changes,
		/// and a null comparison logs a warning for each entry.
		/// </summary>
		public void SetSelectionWithValue(System.Object value, bool ignorNotify = false)
		{
			foreach (GroupValue gv in this.buttonList)
			{
				if (comparison == null)
				{
					Debug.LogWarning("The comparison of value is not indicated!!!");
				}
				if (comparison != null && comparison(gv.value, value) == 0)
				{
					if (m_selectedIndex == gv.id)
					{
						return;
					}
					SetSelection(gv.id, ignorNotify);
					return;
				}
			}
		}

		/// <summary>
		/// Old buttons keep their onClick, but FindButton no longer finds them, so their clicks are
		/// ignored.
		/// </summary>
		public void Clear()
		{
			m_group.Clear();
			m_selectedIndex = -1;
		}
	}
}
