/*
 * Lays out a chat message in a fixed-width block as wrapped rows of pooled NGUI labels, sprites
 * and custom widgets, then sizes a background sprite to fit. The Add methods queue pieces as
 * ParsedBase records in _parsedList, splitting #digits# markers out of plain text as emoticons.
 * ShowContents walks that list in order, spawns a child for each piece through the pool helpers
 * and moves a shared pen position, line counter and width limit. Text that overflows a line is cut
 * with NGUIText wrapping and the rest is laid out on the next line with its open color tags
 * carried over. Once the line cap is hit, one "..." label is added and layout stops; CleanUp
 * returns the children to the pool nodes and resets the state, and must run before the block is
 * filled and shown again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions; 
using System; 
using MELVERIX; 


[ExportToLuaAttribute]
public class ChatBlock : MonoBehaviour {
	/// <summary>
	/// Cap on children held by each pool node; a release beyond this count destroys the object
	/// instead of pooling it.
	/// </summary>
	private const int PoolSize = 100;
	public enum WindowType
	{
		Chat,
		Flex,
		PrivateChat,
        PersonalZone,
        PersonalZone2,
        PersonalZone3,
        PersonalZone4,
        ResponseMood,
        ResponseMood2,
        ResponseMessage,
        ResponseMessage2,
        Moments,
        Moments2,
        ResponseMoments,
        ResponseMoments2,
		Pop,
	}
    [SerializeField]
    public WindowType winType;
	/// <summary>
	/// Picks both the creator and the pool: Text uses the label pool, Img and Emo the image pool,
	/// Custom the speaker pool.
	/// </summary>
	public enum SymbolType
	{
		Text,
		Img,
		Emo,
		Custom,
	};
	/// <summary>
	/// One queued piece of content; it is a link exactly when a click callback has been set, and
	/// that callback gets the stored param back on click.
	/// </summary>
	public class ParsedBase {
		public string text;
		public SymbolType type;
		private SELLERIXChatItemCallBack callback;
		private object cbParam;
		public SELLERIXChatItemOnCreateCallBack onCreate;
		public ChatBlock block;
		public ParsedBase(ChatBlock _block, string _text, SymbolType _type, SELLERIXChatItemOnCreateCallBack onCreateCallBack){
			text = _text;
			type = _type;
			callback = null;
			cbParam = null;
			onCreate = onCreateCallBack;
			block = _block;
		}
		public bool isLink {
			get {
				return callback != null;
			}
		}
		public void SetLinkCallback(SELLERIXChatItemCallBack call, object param)
		{
			callback = call;
			cbParam = param;
		}
		public void LinkCallBack(SplittedItem item)
		{
			if(callback != null)
			{
				callback(item, cbParam);
			}
		}
	}
	/// <summary>
	/// Every "%1" in patternStr is replaced by each printed slice, so a wrapped text gets the
	/// pattern once per line (a pattern "A%1B" shows "hi" as "AhiB").
	/// </summary>
	public class ParsedText : ParsedBase{
		//文本样式
		public string patternStr;  
		public ParsedText(ChatBlock _block, string _text, SymbolType type, SELLERIXChatItemOnCreateCallBack onCreateCallBack, string colorStr) : base(_block, _text, type, onCreateCallBack){
			patternStr = colorStr;
		}
	}
	/// <summary>
	/// A width above zero replaces the sprite width in layout; scale is applied to the transform
	/// only.
	/// </summary>
	public class ParsedImg : ParsedBase{
		public float scale;
		public int width;
		public ParsedImg(ChatBlock _block, string _text, SymbolType type, SELLERIXChatItemOnCreateCallBack onCreateCallBack, float _scale = 1, int _width = -1) : base(_block, _text, type, onCreateCallBack){
			scale = _scale;
			width = _width;
		}
	}
	/// <summary>
	/// Links a spawned child transform to the piece it shows, so clicks can be routed back to that
	/// piece's callback.
	/// </summary>
	public class SplittedItem{
		public Transform transItem;
		public ParsedBase pdata;
		public SplittedItem(Transform t, ParsedBase pit){
			if(t != null)
				transItem = t;
			pdata = pit;
		}
		public bool IsSelf(GameObject go){
			return go == transItem.gameObject;
		}
	}
	public delegate void SELLERIXChatCallBack(ChatBlock chatBlock);
	public delegate void SELLERIXChatItemCallBack(SplittedItem item, object obj);
	/// <summary>
	/// Runs on a freshly spawned child; size is passed by ref and its x value is the width the
	/// layout then reserves.
	/// </summary>
	public delegate void SELLERIXChatItemOnCreateCallBack(ParsedBase pit, Transform t, ref Vector3 size);

	//chat window
	int itemMaxWidth{
		// Line width limit in local pixels for each window type; default covers values outside the
		// listed ones.
		get { switch(winType){
			case WindowType.Chat: return 720; 
			case WindowType.Flex: return 460;
			case WindowType.PrivateChat: return 380;
            case WindowType.PersonalZone: return 650;
            case WindowType.PersonalZone2: return 550;
            case WindowType.PersonalZone3: return 550;
            case WindowType.PersonalZone4: return 550;
            case WindowType.Moments: return 800;
            case WindowType.Moments2: return 550;
            case WindowType.ResponseMood: return 630;
            case WindowType.ResponseMood2: return 625;
            case WindowType.ResponseMessage: return 550;
            case WindowType.ResponseMessage2: return 550;
            case WindowType.ResponseMoments: return 800;
            case WindowType.ResponseMoments2: return 760;
			case WindowType.Pop: return 380;
			default: return 640;
		}}
	} 

	int fontSize {
		// Label font size; together with linePaddingY it also sets the row step.
		get { switch(winType){
			case WindowType.Chat: return 20;
			case WindowType.Flex: return 20;
			case WindowType.PrivateChat: return 20;
            case WindowType.Moments: return 22;
            case WindowType.PersonalZone4:
            case WindowType.ResponseMood2:
            case WindowType.ResponseMessage2:
            case WindowType.Moments2:
            case WindowType.ResponseMoments2:
            return 18;
			default: return 20;
		}}
	}

	/// <summary>
	/// Side length of the square sprite made for Img and Emo pieces.
	/// </summary>
	int imgSize {
		get { switch(winType){
			case WindowType.Chat: return 28;
			case WindowType.Flex: return 28;
			case WindowType.PrivateChat: return 28;
            case WindowType.Moments: return 32;
            case WindowType.PersonalZone4:
            case WindowType.ResponseMood2:
            case WindowType.ResponseMessage2:
            case WindowType.Moments2:
            case WindowType.ResponseMoments2:
                return 20;
			default: return 28;
		}}
	}
	
	/// <summary>
	/// Every branch returns 5, so each row starts 5 pixels in.
	/// </summary>
	int linePaddingX {
		get { switch(winType){
			case WindowType.Chat: return 5;
			case WindowType.Flex: return 5;
			case WindowType.PrivateChat: return 5;
            case WindowType.Moments: return 5;
			default: return 5;
		}}
	}
	
	/// <summary>
	/// Row step is fontSize + linePaddingY: 28 for Chat, 23 for PrivateChat, 32 for Moments and 18
	/// for the small variants.
	/// </summary>
	int linePaddingY {
		get { switch(winType){
			case WindowType.Chat: return 8;
			case WindowType.Flex: return 8;
			case WindowType.PrivateChat: return 3;
            case WindowType.Moments: return 10;
            case WindowType.PersonalZone4:
            case WindowType.ResponseMood2:
            case WindowType.ResponseMessage2:
            case WindowType.Moments2:
            case WindowType.ResponseMoments2:
                return 0;
			default: return 8;
		}}
	}

	int BGOffsetX {
		get { switch(winType){
			default: return 0;
		}}
	}

	int BGOffsetY {
		get { switch(winType){
			case WindowType.Pop: return -5;
			default: return 0;
		}}
	}

	/// <summary>
	/// Only Pop gets padding: background grows 15 on each side and shifts by the offsets (see
	/// AdjustBG).
	/// </summary>
	int BGPaddingX {
		get { switch(winType){
			case WindowType.Pop: return 15;
			default: return 0;
		}}
	}

	int BGPaddingY {
		get { switch(winType){
			case WindowType.Pop: return 15;
			default: return 0;
		}}
	}

    static bool perfectBG = true;//优化背景（左边留白2边）

    [ExportToLuaAttribute]
	public int maxLines {
		get{ return _maxLines; }
		set{ _maxLines = value; }
	}
	/// <summary>
	/// Prefabs and pool nodes are shared scene-wide, so all blocks draw from and return to the same
	/// pools.
	/// </summary>
	Transform imgPerfab {
		get { return QSceneManager.transImgPerfab; }
	}
	Transform labelPerfab {
		get { return QSceneManager.transLabelPerfab; }
	}
	Transform speakerPerfab {
		get { return QSceneManager.transSpeakerPerfab; }
	}
    Transform imagePoolNode {
        get { return QSceneManager.transImgPool; }
    }
    Transform labelPoolNode {
        get { return QSceneManager.transLabelPool; }
    }
    Transform sdPoolNode {
        get { return QSceneManager.transSdPool; }
    }

	/// <summary>
	/// Pen position of the next child; Y starts below the top and grows more negative with each
	/// row.
	/// </summary>
	private int _curPositionX;
	private int _curPositionY;
	private int _totalHeight;
	/// <summary>
	/// Width limit while laying out, then the final background width.
	/// </summary>
	private int _totalWidth;
	/// <summary>
	/// Zero-based index of the row being filled.
	/// </summary>
	private int _curLine;
	private Transform _cachedTransform;
	private UISprite _spriteBG;

	private int _maxLines = 100;
	List<ParsedBase> _parsedList = new List<ParsedBase>();
	List<SplittedItem> _childList = new List<SplittedItem>();
	/// <summary>
	/// Pattern from the last two-argument AddPlainText, reused to format the "..." label.
	/// </summary>
	private string ColorStr = string.Empty;
	//滚动容器拖动代理
	public UIEventListener.VectorDelegate defaultOnDrag;

    /// <summary>
    /// 显示的内容高度
    /// </summary>
	public int totalHeight{
		get { return _totalHeight; }
	}
    /// <summary>
    /// 显示的背景面板宽度
    /// </summary>
	public int totalWidth{
		get { return _totalWidth; }
	}
	public Transform cachedTransform {
		get {
			// Caches the transform on first use so repeated layout calls skip the lookup.
			if(_cachedTransform == null)
			{
				_cachedTransform = base.transform;
			}
			return _cachedTransform;
		}
	}

	public object msgData{ get; set;}

	void Awake()
	{
		SafeInit();
	}

	//UITable可能会提前调init
	void SafeInit () {
		// Finds the child named "BG" once; a block without it runs layout with no background
		// resizing.
		if(_spriteBG == null)
		{
			Transform t = cachedTransform.FindChild("BG");
			if(t != null)
			{
				_spriteBG = t.GetComponent<UISprite>();
			}
		}
	}

	static bool _delayedShowContent;
	void OnEnable(){
		// The flag is static, so the first block to be enabled while it is set does the layout and
		// clears it for all blocks.
		if (_delayedShowContent) {
			ShowContents (null, null, null);
			_delayedShowContent = false;
		}
	}

	public bool IsVisible () {
		// False when there is no BG sprite, whatever the children show.
		return _spriteBG != null && _spriteBG.isVisible;
	}

	[ExportToLuaAttribute]
	public void CleanUp () {
		// Shrinks the background to one font height, zeroes the layout state and the ellipsis
		// flag, and returns every child to its pool.
		SafeInit();
		if(_spriteBG != null)
		{
			_spriteBG.height = fontSize;
		}
		
		_curPositionX = 0;
		_curPositionY = 0;
		_curLine = 0;
		_totalHeight = 0;
		_totalWidth = 0;
		_MLExceeded = false;

		_parsedList.Clear();
		foreach(SplittedItem cil in _childList)
		{
			ReleaseChildObject(cil);
		}
		_childList.Clear();
		msgData = null;
	}

	/// <summary>
	/// 支持文本点击。文本为空时不添加
	/// </summary>
	/// <param name="value">Value.</param>
	/// <param name="call">Call.</param>
	/// <param name="param">Param.</param>
	public void AddHyperLink(string value, string colorStr, SELLERIXChatItemCallBack call, object param) {
		// The whole value becomes one text piece: no emoticon splitting and no create callback.
		if (string.IsNullOrEmpty(value))
			return;

		ParsedBase pb = new ParsedText(this, value, SymbolType.Text, null, colorStr);
		pb.SetLinkCallback(call, param);
		_parsedList.Add(pb);
	}

	/// <summary>
	/// 创建一个按钮
	/// </summary>
	/// <param name="value">Value.</param>
	/// <param name="call">Call.</param>
	/// <param name="param">Param.</param>
	public void AddBtton(string value, SELLERIXChatItemCallBack call, object param, SELLERIXChatItemOnCreateCallBack onCreateCallBack) {
		if (string.IsNullOrEmpty(value))
			return;

		// Custom pieces are drawn from the speaker prefab; their width comes only from
		// onCreateCallBack.
		ParsedBase pb = new ParsedBase(this, value, SymbolType.Custom, onCreateCallBack);
		pb.SetLinkCallback(call, param);
		_parsedList.Add(pb);
	}

	/// <summary>
	/// 放置一方块图片
	/// </summary>
	/// <param name="value">Value.</param>
	public void AddImg(string value, float scale, int width, SELLERIXChatItemOnCreateCallBack onCreateCallBack) {
		if (string.IsNullOrEmpty(value))
			return;

		// Queued as-is with its scale and width; an empty name adds nothing.
		ParsedBase pb = new ParsedImg(this, value, SymbolType.Img, onCreateCallBack, scale, width);
		_parsedList.Add(pb);
	}

	/// <summary>
	/// 可排版的文本
	/// </summary>
	/// <param name="value">Value.</param>
	/// <param name="colorStr">Color string.</param>
	[ExportToLuaAttribute]
	public void AddPlainText(string value, string colorStr) {
		// Stored before parsing so a later "..." label matches this text's pattern.
		ColorStr = colorStr;
        AddPlainText(value, colorStr, QChatLogic.OnCreateEmoticon);
	}

	public void AddPlainText(string value, string colorStr, SELLERIXChatItemOnCreateCallBack onCreateCallBack) {
		ParseSymbol(value, colorStr, onCreateCallBack);
	}

	/// <summary>
	/// Splits text at #digits# markers into alternating text and emoticon pieces, keeping their
	/// order.
	/// </summary>
	private void ParseSymbol(string value, string colorStr, SELLERIXChatItemOnCreateCallBack onCreateCallBack) {
		if (string.IsNullOrEmpty(value))
			return;

		string sendStr = value;
		// One or more digits between hashes; "hi#3#yo" yields Text "hi", Emo "3", Text "yo".
		string pattern = @"\#\d\d*\#";
		MatchCollection mc = Regex.Matches(value, pattern);
		if (mc.Count > 0) {
			foreach (Match m in mc) {
				string str = m.Value;
				string spName;
				if(ParseEmoticon(str, out spName)) {			
					// Searches the unconsumed tail, which is cut after each marker, so text and
					// marker come out in order.
					int index = sendStr.IndexOf(str);
					int end = index + str.Length;
					if (index > -1) {
						string ss = sendStr.Substring(0, index);
						if (!string.IsNullOrEmpty(ss))
							_parsedList.Add(new ParsedText(this, ss, SymbolType.Text, onCreateCallBack, colorStr));
						
						if (!string.IsNullOrEmpty(str))
							_parsedList.Add(new ParsedImg(this, spName, SymbolType.Emo, onCreateCallBack));

						sendStr = sendStr.Substring(end);
					}
				}
			}

			// Text after the last marker; with no markers the whole value is one piece.
			if (!string.IsNullOrEmpty(sendStr))
				_parsedList.Add(new ParsedText(this, sendStr, SymbolType.Text, onCreateCallBack, colorStr));
		} else {
			_parsedList.Add(new ParsedText(this, sendStr, SymbolType.Text, onCreateCallBack, colorStr));
		}
	}

	/// <summary>
	/// Drops the first and last character, so "#12#" gives "12"; a marker shorter than three
	/// characters fails.
	/// </summary>
	private bool ParseEmoticon(string value, out string spName) {
		spName = string.Empty;
		if (value.Length > 2) {
			spName = value.Substring(1, value.Length - 2);
		}

		return !string.IsNullOrEmpty(spName);
	}

	public void ShowContents(SELLERIXChatCallBack OnFinished = null, object luaFunc = null, object luaTable = null) {
		SafeInit();
		// Start at the row padding, one row step below the top; for Chat the pen is at (5, -28)
		// and the limit is 720 - 5 = 715.
		_curPositionX = linePaddingX;
		_curPositionY = - fontSize - linePaddingY;
		_totalHeight = 0;
		_totalWidth = itemMaxWidth - linePaddingX;
		_curLine = 0; //used to adjust bg height
		
		foreach(ParsedBase item in _parsedList)
		{
			// Checked before each piece; pieces left after the cap are skipped.
			if(IsExceedingMaxLine())
				break;

			switch(item.type)
			{
			case SymbolType.Text:
				CreateText(item as ParsedText, item.text, null);
				break;
			case SymbolType.Img:
			case SymbolType.Emo:
				CreateImg(item as ParsedImg, item.text);
				break;
			case SymbolType.Custom:
				CreateCustom(item, item.text);
				break;
			}
		}

		// A single-row message narrows to the width actually used instead of the full limit.
		if(_curLine < 1)
		{
			_totalWidth = _curPositionX;
		}
        // Rows times row step, capped at maxLines: three rows in Chat (_curLine 2) give 3 * 28 =
        // 84.
        _totalHeight = Mathf.Min(_curLine + 1, maxLines) * (fontSize + linePaddingY); //得到真实占有的高度
		AdjustBG();

		if(OnFinished != null)
		{
			OnFinished(this);
		}
		// With a table the Lua function gets it as first argument and the block second; without
		// one only the block.
		if(luaFunc != null) {
			if (luaTable != null)
				(luaFunc as LuaInterface.LuaFunction).Call(luaTable, this);
			else 
				(luaFunc as LuaInterface.LuaFunction).Call(this);
		}
	}

	private bool IsExceedingMaxLine () {
		return _curLine >= maxLines;
	}

	/// <summary>
	/// Prints as much of value as fits the rest of the row, then recurses with the remainder on the
	/// next row; lastParam carries the color stack that was open where the previous row ended.
	/// </summary>
	private void CreateText(ParsedText item, string value, BetterList<Color> lastParam) {
		if (string.IsNullOrEmpty(value))
			return;

		SplittedItem slice = CreateChildObject(item, cachedTransform);
		GameObject go = slice.transItem.gameObject;
		if (go != null) {
			string overflow = string.Empty;
			string reallyPrint = string.Empty;
			BetterList<Color> colors = null;
			
			go.SetActive(true);
			UILabel label = go.GetComponent<UILabel>();
			label.fontSize = fontSize;
			label.ProcessText();
			label.UpdateNGUIText();

			// NGUIText settings are global; the region is what remains of the row, and maxLines 2
			// is enough to see where the first break falls.
			NGUIText.regionWidth = _totalWidth - _curPositionX;
			NGUIText.maxLines = 2;
			NGUIText.regionHeight = 1000;
			NGUIText.WrapText(value, ref overflow, false);
			// WrapText returns its result in overflow; if that yields "hello\nworld", "hello" is
			// printed and value minus its first five characters becomes the remainder. A break at
			// 0 means nothing fits, so the whole value moves down.
			int pos = overflow.IndexOf("\n");
			if (pos > -1) {
				if (pos > 0) {
					reallyPrint = overflow.Substring(0, pos);
					overflow = value.Substring(reallyPrint.Length);
				} else {
					reallyPrint = string.Empty;
					overflow = value;
				}
			} else {
				reallyPrint = value;
				overflow = string.Empty;
			}
			overflow = overflow.TrimStart('\n');

			// Walks the printed slice through NGUIText.ParseSymbol only to gather the color tags
			// still open at its end; index 0 of colors is the white seed.
			if (reallyPrint.Length > 0) {
				colors = new BetterList<Color>();
				colors.Add(Color.white);
				
				int ch = 0;
				bool tempB1 = false;
				bool tempB2 = false;
				bool tempB3 = false;
				bool tempB4 = false;
				bool tempB5 = false;
				for (int i = 0; i < reallyPrint.Length; ) {
					int retVal = i;

					if (reallyPrint[i] == '[' && NGUIText.ParseSymbol(reallyPrint, ref retVal, colors, false, ref ch, 
					                                                  ref tempB1, ref tempB2, ref tempB3, ref tempB4, ref tempB5)) {
						i = (retVal > i) ? retVal : i + 1;
					} else {
						++i;
					}
				}

				// Prepends the colors carried from the last row, skipping the white seed, so a
				// color that started on one row stays on the next.
				if(lastParam != null) {
					for(int i = lastParam.size - 1; i > 0; i--) {
						reallyPrint = "[" + NGUIText.EncodeColor(lastParam[i]) + "]" + reallyPrint;
					}
				}

				Transform transform = slice.transItem;
				transform.localPosition = new Vector3(_curPositionX, _curPositionY, 0);
				// Each row's slice gets the pattern applied on its own.
				label.text = string.IsNullOrEmpty(item.patternStr) ? reallyPrint : item.patternStr.Replace("%1", reallyPrint);
				if(item.isLink)
				{
					// Link labels get a trigger collider sized to the text and route click and
					// drag through this block.
					BoxCollider boxCollider = NGUITools.AddMissingComponent<BoxCollider>(go);
					boxCollider.enabled = true;
					boxCollider.isTrigger = true;
					UIEventListener listener = UIEventListener.Get(go);
					listener.onClick = OnClickChildItem;
					listener.onDrag = OnDragChildItem;
					label.ResizeCollider();
				}

				_childList.Add(slice);
				// Rounds the printed width up so neighbouring pieces never overlap.
				_curPositionX += Mathf.CeilToInt(label.printedSize.x);
			} else {
				ReleaseChildObject(slice); //没有字了，扔回对象池
				Debug.LogWarning("ChatBlock CreateText: Created a unused label but released.");
			}

			// A break found by wrapping forces a new row even when nothing is left to print.
			if (overflow.Length > 0 || pos > -1) {
				// On the last allowed row the "..." goes at the current pen position before the
				// row changes, and the cap then ends the recursion.
				if(_curLine == maxLines - 1) {
					OnExceedingMaxLine();
				}
				ChangeLine();
				if(IsExceedingMaxLine())
					return;	
				CreateText(item, overflow, colors);
			}
		}
	}

	private void CreateImg(ParsedImg item, string value) {
		// Sprite pieces are square at imgSize and pivot bottom left; their layout width is imgSize
		// unless width or onCreate changes it.
		SplittedItem slice = CreateChildObject(item, cachedTransform);
		GameObject go = slice.transItem.gameObject;//创建完成的对象
		if (go != null) {
			Transform transform = slice.transItem;
			UISprite sprite = go.GetComponent<UISprite>();
            sprite.height = imgSize;//表情
			sprite.width = imgSize;
			sprite.pivot = UIWidget.Pivot.BottomLeft; //设置图片默认原点为BottomLeft
			Vector3 size = new Vector3(sprite.width, sprite.height, 0);
			if (item.width > 0) {
				size.x = item.width;
			} 
			transform.localScale = new Vector3(item.scale, item.scale, item.scale);

			if(item.onCreate != null) {
				// Runs before the fit check, so a size changed here decides whether the image
				// wraps.
				item.onCreate(item, transform, ref size);
			}

			if (item.isLink) {
				BoxCollider boxCollider = NGUITools.AddMissingComponent<BoxCollider>(go);
				boxCollider.enabled = true;
				boxCollider.isTrigger = true;
				UIEventListener listener = UIEventListener.Get(go);
				listener.onClick = OnClickChildItem;
				listener.onDrag = OnDragChildItem;
				sprite.ResizeCollider();
			}

			//与字符串连接时，表情是当做一个字符处理，整行不是一半文字一半图片，图片与字段连接在一起显示的，

			//当 图片的大小 < 剩余的总长度时，直接显示这个表情。不需换行，
			//当 图片的大小 > 剩余的总长度时，直接换行，` 就是上面的 图片大小 > 剩余的总长度 时，整行都不会有字显示

			if(_totalWidth < (_curPositionX + (int)size.x))
			{
				// A piece that does not fit moves to a new row; one wider than a whole row is
				// still placed there.
				if(_curLine == maxLines - 1) {
					OnExceedingMaxLine();
				}
				ChangeLine(); //先换下一行
				// Past the cap the spawned child goes straight back to the pool.
				if (IsExceedingMaxLine()) {
					Debug.LogWarning("IsExceedingMaxLine "+ _curPositionX + (int)size.x + ">" + itemMaxWidth + ", " + value);
					ReleaseChildObject(slice);
                    return; //剩余空间不够了
				}
			}
			// Activated only after the fit check, so a released child never shows.
			go.SetActive(true);
			transform.localPosition = new Vector3(_curPositionX, _curPositionY, 0);

			_childList.Add(slice);
			_curPositionX = _curPositionX + (int)size.x;
		}
	}

	private void CreateCustom(ParsedBase item, string value) {
		SplittedItem slice = CreateChildObject(item, cachedTransform);
		GameObject go = slice.transItem.gameObject;
		if (go != null) {
			go.SetActive(true);
			Transform transform = slice.transItem;
			// Width stays zero unless onCreate sets it, and a zero-width piece never wraps.
			Vector3 size = Vector3.zero;
			if(item.onCreate != null) {
				item.onCreate(item, transform, ref size);
			}

			if(item.isLink)
			{
				// Only listeners are attached here; no collider is added for custom pieces.
				UIEventListener listener = UIEventListener.Get(go);
				listener.onClick = OnClickChildItem;
				listener.onDrag = OnDragChildItem;
			}

			if(_totalWidth < (_curPositionX + (int)size.x))
			{
				if(_curLine == maxLines - 1) {
					OnExceedingMaxLine();
				}
				ChangeLine(); //先换行
				if (IsExceedingMaxLine()) {
					Debug.LogWarning("IsExceedingMaxLine "+ _curPositionX + (int)size.x + ">" + itemMaxWidth + ", " + value);
					ReleaseChildObject(slice);
					return; //不够了
				}
			}
			transform.localPosition = new Vector3(_curPositionX, _curPositionY, 0);

			_childList.Add(slice);
			_curPositionX = _curPositionX + (int)size.x;
		}
	}

	/// <summary>
	/// Returns the pen to the row start and moves it down one row step.
	/// </summary>
	private void ChangeLine() {
		_curLine++;
		_curPositionX = linePaddingX;
		_curPositionY = _curPositionY - (fontSize + linePaddingY);
	}

	private bool _MLExceeded = false;
	private void OnExceedingMaxLine() {
		// The flag keeps it to one "..." per layout; CleanUp resets it.
		if(!_MLExceeded)
		{
			// Created without a parsed piece, so on release this label is destroyed rather than
			// pooled.
			SplittedItem slice = CreateChildObject(SymbolType.Text, cachedTransform);
			GameObject go = slice.transItem.gameObject;
			if (go != null) {
				go.SetActive(true);
				Transform t = slice.transItem;
				t.localPosition = new Vector3(_curPositionX, _curPositionY, 0);
				UILabel label = go.GetComponent<UILabel>();
				label.text = string.IsNullOrEmpty(ColorStr) ? "..." : ColorStr.Replace("%1", "...");
				_childList.Add(slice);
			}
			_MLExceeded = true;
		}
	}

	/// <summary>
	/// Background width and height follow the measured content plus padding.
	/// </summary>
	private void AdjustBG() {
		if(_spriteBG != null)
		{
			if(!perfectBG)
			{
                _spriteBG.width = Mathf.CeilToInt(_totalWidth + linePaddingX);
				_spriteBG.height = Mathf.CeilToInt(_totalHeight);
			}
			else
			{
				// For Pop with width 300 and height 56 this gives 330 by 86 at (-15, 10).
				_spriteBG.width = Mathf.CeilToInt(_totalWidth + 2 * BGPaddingX);
				_spriteBG.height = Mathf.CeilToInt(_totalHeight + 2 * BGPaddingY);
				_spriteBG.transform.localPosition = new Vector3(-BGPaddingX + BGOffsetX, BGPaddingY + BGOffsetY);
			}
		}
	}

	private void OnClickChildItem (GameObject go) {
		// Matches by game object and invokes only the first child found.
		foreach(SplittedItem cil in _childList)
		{
			if(cil.IsSelf(go)) {
				cil.pdata.LinkCallBack(cil);
				break;
			}
		}
	}

	private void OnDragChildItem (GameObject go, Vector2 delta) {
		// Passes drags on link children on to the scroll container so scrolling still works.
		if(defaultOnDrag != null)
		{
			defaultOnDrag(go, delta);
		}
	}

	private SplittedItem CreateChildObject(ParsedBase item, Transform parent) {
		// Ties the spawned child to its piece so release and clicks can find its type and
		// callback.
		SplittedItem ist = CreateChildObject(item.type, parent);
		ist.pdata = item;
		return ist;
	}

	private SplittedItem CreateChildObject(SymbolType type, Transform parent) {
		Transform temp = null;
		switch (type) {
		case SymbolType.Img:
		case SymbolType.Emo:
            temp = _CreateObjectWithPooling(imagePoolNode, imgPerfab, parent); //图片
			break;
		case SymbolType.Text:
            temp = _CreateObjectWithPooling(labelPoolNode, labelPerfab, parent); //文本
			break;
		default:
            temp = _CreateObjectWithPooling(sdPoolNode, speakerPerfab, parent); //特殊按钮
			break;
		}
		// Children whose pool is empty and prefab exists are new instances; either way pdata is
		// set by the caller.
		return new SplittedItem(temp, null);
	}

	private void ClearTriggerComponents(SplittedItem item) {
		// Removes link handling so a pooled child is not clickable when reused for plain content.
		if (item.transItem != null) {
			BoxCollider box = item.transItem.GetComponent<BoxCollider>();
			if (box != null)
				GameObject.Destroy(box);
			UIEventListener listener = item.transItem.GetComponent<UIEventListener>();
			if (listener != null) 
				GameObject.Destroy(listener);
		}
	}

	//释放对象时，不要Destroy直接游戏物体，直接修改预设属性。
	private void ReleaseChildObject(SplittedItem item) {
		// A child with no transform has nothing to release.
		if (item.transItem == null)
			return;

		// Children without a piece (the "..." label) are destroyed.
		if (item.pdata == null) {
			GameObject.Destroy(item.transItem.gameObject);
		} else {
			switch(item.pdata.type){ //调用该函数时，item.pdata 必然不是空
			case SymbolType.Img:
			case SymbolType.Emo:
				_ReleaseObjectWithPooling(imagePoolNode, item); //图片
				break;
			case SymbolType.Text:
				_ReleaseObjectWithPooling(labelPoolNode, item); //文本
				break;
			default:
				_ReleaseObjectWithPooling(sdPoolNode, item); //按钮
				break;
			}
		}
	}

	private Transform _CreateObjectWithPooling(Transform pool, Transform template, Transform parent) {
		Transform temp = null;

		//从对象池中获取一个
		if (pool != null && pool.childCount > 0) {
			// Reuses the pool's first child when one exists; otherwise the template is cloned.
			temp = pool.GetChild(0);
		}

		//如果没有找到则生成
		if (temp == null) {
			GameObject tempObj = UnityEngine.Object.Instantiate(template.gameObject) as GameObject;
			temp = tempObj.transform;
		}

		//设置所属和缩放
		temp.parent = parent;
		// Reparenting leaves scale and position from the last use, so both are reset to the
		// template's scale and the parent origin.
		temp.localScale = template.transform.localScale;
		temp.localPosition = new Vector3(0, 0, 0);//设置centenr原点位置

		return temp;
	}

	private void _ReleaseObjectWithPooling(Transform pool, SplittedItem item) {
		// A missing pool node or one already holding PoolSize children destroys the object.
		if (pool != null && pool.childCount < PoolSize) {
			//放入对象池中
			item.transItem.parent = pool;
			// Only links carry a collider and listener, so only they are stripped before pooling.
			if (item.pdata.isLink) //清除组件
				ClearTriggerComponents(item);
		} else {
			//销毁
			GameObject.Destroy(item.transItem.gameObject);
		}
	}
}
