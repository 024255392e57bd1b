/*
 * Keeps a shadow copy of a chat input's text together with a list of hyperlink spans (start index
 * and length), so that links inserted into the text can be sent with the message. The public
 * insert calls replace the input's current selection through ReplaceText, which removes the range
 * and then inserts, shifting span start indices to match. When the input changes by itself,
 * SyncFormerInput compares the shadow text with the input's value by common prefix and replays the
 * difference as a removal plus an insertion. _minUnLinkedPos marks the end of the furthest link,
 * and the selection callback keeps the caret at or after it.
 */
using ProtoBuf;
using UnityEngine;
using System.Collections.Generic;
using MELVERIX;

namespace MELVERIX
{
	public class QChatHyperLinkInputRecorder
	{
		/// <summary>
		/// Checked in InsertHyperLink; once three links exist, a tip is shown and nothing is
		/// inserted.
		/// </summary>
		private const int MaxHyperLinkNum = 3;

		/// <summary>
		/// Spans over _text. This stays null until the first link is inserted, and several methods
		/// treat null as having no links.
		/// </summary>
		private List<ChatInputLinkInfo> _infoList;
		private UIInput _input;

		private string _text = string.Empty;
		/// <summary>
		/// One past the end of the furthest link, or -1 when there are none. TestSelectionPos
		/// accepts positions at or after it, so -1 accepts every position.
		/// </summary>
		private int _minUnLinkedPos = -1;
		
		public string value
		{
			get
			{
				return _text;
			}
		}

		public List<ChatInputLinkInfo> links
		{
			get
			{
				return _infoList;
			}
		}

		/// <summary>
		/// Removes length characters at startIdx from _text, drops every span that overlaps the
		/// range, and shifts later spans left by length. Example: removing 2 characters at 5 moves
		/// a link starting at 10 to 8, while a link covering 4..6 is discarded. Returns the new
		/// text length.
		/// </summary>
		private int RemoveTxt(int startIdx, int length)
		{
			int leftChangeIdx			= startIdx;
			int rightChangeIdx			= startIdx + length - 1;
			bool removed				= false;

			if (_infoList != null)
			{
				for (int i = 0; i < _infoList.Count; i++)
				{
					ChatInputLinkInfo info = _infoList[i];
					// Overlap test: the span's last index is at or after the removal start, and
					// the span's start is at or before the removal's last index.
					if (info.startIdx + info.length - 1 >= startIdx && info.startIdx <= rightChangeIdx)
					{
						leftChangeIdx		= Mathf.Min(info.startIdx, leftChangeIdx);
						rightChangeIdx		= Mathf.Max(info.startIdx + length - 1, leftChangeIdx);

						_infoList.RemoveAt(i);
						removed				= true;
						// Steps back so that the element now shifted into slot i is still checked.
						i--;
					}
					else if (info.startIdx > startIdx + length - 1)
					{
						info.startIdx		-= length;
						_infoList[i]		= info;
					}
				}

				// The limit is recomputed from the remaining spans only when a span was dropped,
				// and it becomes -1 if none remain.
				if (removed)
				{
					_minUnLinkedPos			= -1;
					for (int i = 0; i < _infoList.Count; i++)
					{
						ChatInputLinkInfo info = _infoList[i];
						_minUnLinkedPos		= Mathf.Max(_minUnLinkedPos, info.startIdx + info.length);
					}

					DebugLogHLs();
				}
			}

			// A zero-length removal, such as an empty selection, leaves the text unchanged.
			if (length > 0)
			{
				_text						= _text.Remove(startIdx, length);
			}

			return _text.Length;
		}

		/// <summary>
		/// Inserts txt at pos and shifts each span starting at or after pos right by txt.Length. A
		/// span that strictly contains pos is only logged, not split or removed. Returns the new
		/// text length.
		/// </summary>
		private int InsertTxt(int pos, string txt)
		{

			if (_infoList != null)
			{
				for (int i = 0; i < _infoList.Count; i++)
				{
					ChatInputLinkInfo info = _infoList[i];
					if (info.startIdx < pos && info.length + info.startIdx > pos)
					{
						// This Insert breaks a Link!!!!!
						Debug.LogError("This Insert breaks a Link! " + pos + ", " + txt + " >> " + info.startIdx + ", " + info.length);
					}

					if (info.startIdx >= pos)
					{
						// offset if starts later than insert pos
						info.startIdx += txt.Length;
						_infoList[i] = info;
					}
					
				}
			}
			
			// pos of 0 or less prepends, and pos at or past the end appends. Otherwise the text is
			// split around pos, so "abcd" with pos 2 and "X" becomes "abXcd".
			if (pos < 1)
			{
				_text	= txt + _text;
			}
			else if (pos > _text.Length - 1)
			{
				_text	= _text + txt;
			}
			else
			{
				string leftPart		= string.IsNullOrEmpty(_text) || pos < 0 ? "" : _text.Substring(0, pos);
				string rightPart	= string.IsNullOrEmpty(_text) || pos > _text.Length - 1 ? "" : _text.Substring(pos, _text.Length - pos);
				_text				= leftPart + txt + rightPart;
			}

			return _text.Length;
		}

		/// <summary>
		/// The removal runs first, so its span shifts are applied before the insertion shifts spans
		/// at the same index.
		/// </summary>
		private int ReplaceText(int startIdx, int length, string txt)
		{
			RemoveTxt(startIdx, length);
			return InsertTxt(startIdx, txt);
		}

		/// <summary>
		/// True only when the whole range lies inside _text. A caret at the end (start equal to
		/// length) returns false, and callers handle that case separately.
		/// </summary>
		private bool CheckSelectionInTextRange(int startIdx, int length)
		{
			if (startIdx < 0 || startIdx >= _text.Length || startIdx + length > _text.Length)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the length of the common prefix of a and b; for example, "hello" and "help" give
		/// 3.
		/// </summary>
		private int FindMaxSameLength(string a, string b)
		{
			char[] aCS = b.ToCharArray();
			char[] bCS = a.ToCharArray();
			
			int maxLength = Mathf.Min(b.Length, a.Length);
			int i = 0;
			for (; i < maxLength; i++)
			{
				if (aCS[i] != bCS[i])
				{
					break;
				}
			}
			
			return i;
		}

		/// <summary>
		/// Runs on each input change. When links exist, the unchanged prefix is kept, the rest of
		/// _text is removed, and the input's tail from the same index is inserted, so spans before
		/// the edit keep their positions. With no links the value is taken as is, and without a
		/// bound input everything is cleared.
		/// </summary>
		private void SyncFormerInput()
		{
			if (null == _input)
			{
				this.Clear();
				return;
			}

			if (_input.value == _text)
			{
				// nothing changed
				return;
			}

			if (links != null && links.Count > 0)
			{
				string input				= _input.value;
				int inputLen				= input.Length;
				int localTxtLen				= _text.Length;
				
				int changedIdx				= FindMaxSameLength(_text, input);
				if (changedIdx < localTxtLen)
				{
					// removed in input
					RemoveTxt(changedIdx, localTxtLen - changedIdx);
				}
				if (changedIdx < inputLen)
				{
					// inserted in input
					InsertTxt(changedIdx, input.Substring(changedIdx, inputLen - changedIdx));
				}
			}
			else
			{
				// No HL replace local
				_text				= _input.value;
			}
		}

		/// <summary>
		/// While links exist, this rejects positions before the end of the last link.
		/// </summary>
		private bool TestSelectionPos(int pos)
		{
			return pos >= _minUnLinkedPos;
		}

		/// <summary>
		/// Resets the text, links and limit, and empties the bound input and its caret.
		/// </summary>
		public void Clear()
		{
			_text					= string.Empty;
			_minUnLinkedPos			= -1;
			
			if (this._infoList != null)
			{
				this._infoList.Clear();
			}

			if (null != _input)
			{
				_input.value								= string.Empty;
				_input.SetSelectionRange(0, 0);
			}
			
		}

		/// <summary>
		/// Must be called before the insert methods, which do nothing without an input. Caret
		/// changes on the input are then routed through OnValidSelection.
		/// </summary>
		public void SetInput(UIInput ipt)
		{
			_input										= ipt;
			ipt.SetOnValidSelection(OnValidSelection);
		}

		/// <summary>
		/// Replaces the current selection with txt, records it as a link carrying the operation
		/// type and parameter, and moves the caret just after it. This requires non-empty txt and a
		/// non-null p.
		/// </summary>
		public void InsertHyperLink(string txt, ChatLinkOperationType op, object p)
		{
			if (null == _input)
				return;
			
			if (!string.IsNullOrEmpty(txt) && p != null)
			{
				if (this._infoList == null)
					this._infoList							= new List<ChatInputLinkInfo>();

				if (this._infoList.Count >= MaxHyperLinkNum)
				{
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("CHATSHAREWINDOW_EXCEED_HYPERLINK_NUM_LIMIT"), (int)QToolTipsType.SystemNormal, 1);
					return;
				}
				
				int start										= 0;
				int length										= 0;
				
				_input.GetSelectionRange(ref start, ref length);

				// A caret at or past the end is clamped to the end, so the link is appended.
				if (CheckSelectionInTextRange(start, length) || start >= _text.Length)
				{
					if (start >= _text.Length)
					{
						start	= _text.Length;
					}

					ReplaceText(start, length, txt);

					_input.value							= _text;

					// The span is recorded only if the input's value, read back after assignment,
					// still reaches the end of the inserted text.
					if (_input.value.Length >= start + txt.Length)
					{
						ChatInputLinkInfo info				= new ChatInputLinkInfo();

						info.opType						= (int)op;
						info.param				= p;
						
						info.startIdx			= start;
						info.length				= txt.Length;
						this._infoList.Add(info);

						this._input.SetSelectionRange(info.startIdx + info.length, 0);

						_minUnLinkedPos						= Mathf.Max(_minUnLinkedPos, info.startIdx + info.length);

						
						DebugLogHLs();
					}
					else
					{
						global::QDebug.LogError("<InsertHyperLink> unknow error, Link not added!");
					}

				}
				else
				{
					global::QDebug.LogError("ReplaceTxt " + start + ", " + length);
				}
			}
			else
			{

				global::QDebug.LogError("InsertHyperLink : Invalid Param.");
			}
		}

		/// <summary>
		/// Same selection-replacing flow as InsertHyperLink, but for plain text: no span is added,
		/// although spans after the selection still shift.
		/// </summary>
		public void InsertTextFromInput(string txt)
		{
			if (null == _input || string.IsNullOrEmpty(txt))
				return;

			int start										= 0;
			int length										= 0;
			_input.GetSelectionRange(ref start, ref length);
			
			if (CheckSelectionInTextRange(start, length) || start >= _text.Length)
			{
				if (start >= _text.Length)
				{
					start	= _text.Length;
				}

				ReplaceText(start, length, txt);

				_input.value							= _text;

				_input.SetSelectionRange(start + txt.Length, 0);
				
				DebugLogHLs();
				
			}
			else
			{
				Debug.LogError("ReplaceTxt " + start + ", " + length);
			}
		}

		public void OnInputValueChange()
		{
			SyncFormerInput();
		}

		/// <summary>
		/// Accepts every character.
		/// </summary>
		public bool OnValidateInput(string left, int pos, char ch)
		{
			return true;
		}

		/// <summary>
		/// Selection filter on the input. pos1 and pos2 are the proposed start and end, and
		/// negative values leave that end unchanged. When links exist, a proposed position before
		/// _minUnLinkedPos is refused; if the current start or end is also invalid, the caret falls
		/// back to the start or to the end of the text. Always returns true.
		/// </summary>
		bool OnValidSelection(ref int start, ref int end, int pos1, int pos2)
		{
			if (_infoList != null)
			{
				if (pos1 > -1)
				{
					if (TestSelectionPos(pos1))
					{
						start								= pos1;
					}
					else if (!TestSelectionPos(start))
					{
						start		= end					= _text.Length;
					}
				}
				if (pos2 > -1)
				{
					if (TestSelectionPos(pos2))
					{
						end									= pos2;
					}
					else if (!TestSelectionPos(end))
					{
						if (TestSelectionPos(start))
						{
							end								= start;
						}
						else
						{
							end								= start				= _text.Length;
						}
					}
				}
			}
			else
			{
				
				if (pos1 > -1)
				{
					start									= pos1;
				}
				if (pos2 > -1)
				{
					end										= pos2;
				}

			}
			
			return true;
		}
		
		private void DebugLogHLs()
		{
		}
	}
}
