/*
 * Parses the two serialized text fields at Start and builds scene effects and meshes from them
 * under children of this object. LoadScene scans the text block by block; each block is a quoted
 * name followed by '{', and a block is read only if its name equals this object's name, equals the
 * name plus "_design", or ends in "_special" while GameConfig.IsChristmas holds. Parsed placements
 * are gathered into per-prefab groups; LoadSceneFx or LoadSceneMesh loads each prefab once and
 * hands it to OnLoadSceneFx or OnLoadSceneMesh, which clone it for every placement and set its
 * parent and local transform.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace MELVERIX
{
	/// <summary>
	/// One parsed placement of an effect: the group's prefab name, a transform path filled only by
	/// design blocks (empty otherwise), and local position, Euler rotation and scale.
	/// </summary>
	internal class StructSceneFx
	{
		public string name;
		public string path;
		public UnityEngine.Vector3 localPos;
		public UnityEngine.Vector3 localRot;
		public UnityEngine.Vector3 localScale;
		public SceneFxParam param;
	}
	/// <summary>
	/// One parsed placement of a mesh, with the same transform fields as StructSceneFx but no path.
	/// </summary>
	internal class StructSceneMesh
	{
		public string name;
		public UnityEngine.Vector3 localPos;
		public UnityEngine.Vector3 localRot;
		public UnityEngine.Vector3 localScale;
	}
	public class SceneFxParam : MonoBehaviour
	{
		[SerializeField] public float IntervalTime = 0;

		/// <summary>
		/// Returns IntervalTime formatted with the current culture.
		/// </summary>
		public override string ToString ()
		{
			return IntervalTime.ToString();
		}
	}

	public class ImportSceneFx : MonoBehaviour {
		[SerializeField] public string InSceneFx = null;
		[SerializeField] public string InSceneOption = null;

		/// <summary>
		/// InSceneFx is parsed before InSceneOption; a null or empty field is skipped.
		/// </summary>
		void Start ()
		{
			if (!string.IsNullOrEmpty(InSceneFx))
			{
				LoadScene(InSceneFx);
			}
			if (!string.IsNullOrEmpty(InSceneOption))
			{
				LoadScene(InSceneOption);
			}
		}

		void LoadScene(string strContent)
		{
			string strSceneName = this.transform.name;
			int start = 0;
			start = strContent.IndexOf('{', start);
			// At the top of each pass start holds the position of a block's '{'; the loop ends
			// when IndexOf finds no further '{' and returns -1, or when a block has no closing
			// '}'.
			while (start > 0)
			{
				int end = 0;
				// The block name is the last quoted text before the '{': in "Town_design"{2, the
				// two quotes enclose Town_design.
				int nSceneFxNameEnd = strContent.LastIndexOf('"', start);
				int nSceneFxNameStart = strContent.LastIndexOf('"', nSceneFxNameEnd - 1);
				if (nSceneFxNameStart < 0 || nSceneFxNameEnd < 0 || nSceneFxNameEnd < nSceneFxNameStart)
				{
					QDebug.Log(DEBUG_LEVEL.ERROR, "Scene " + strSceneName + " Fx Config Error");
					break;
				}
				string strFxName = strContent.Substring(nSceneFxNameStart + 1, nSceneFxNameEnd - nSceneFxNameStart - 1);
				bool isDesign = strFxName.EndsWith("_design");

				// With this object named Town, "Town" selects a plain block and "Town_design" a
				// design block; any other name goes to the special branch below.
				if ((isDesign && strSceneName + "_design" == strFxName) || 
				    (!isDesign && strSceneName == strFxName))
				{
					// The group count is the text between '{' and the next ','; int.Parse throws
					// on anything that is not an integer, and the exception leaves Start, so
					// InSceneOption is then not parsed either.
					end = strContent.IndexOf(',', start);
					string scenefxnumstr = strContent.Substring(start + 1, end - start - 1);
					int scenefxnum = int.Parse(scenefxnumstr);
					if (scenefxnum > 0)
					{
						// Slots stay null for groups whose parsing breaks off; LoadSceneFx skips
						// null slots.
						StructSceneFx2[] allSceneFxs = new StructSceneFx2[scenefxnum];
						for (int i = 0; i < scenefxnum; i++)
						{
							// Each group reads "name",count[...]...[...]: the quoted prefab name,
							// then the placement count between the ',' and the first '['.
							start = strContent.IndexOf('"', start);
							if (start < 0)
							{
								break;
							}
							end = strContent.IndexOf('"', start + 1);
							if (end < 0)
							{
								break;
							}
							string scenefxname = strContent.Substring(start + 1, end - start - 1);
							end = strContent.IndexOf(',', end);
							if (end < 0)
							{
								break;
							}
							// nSceneFxNameEnd is reused as the cursor: first the group's first
							// '[', then the ']' closing each placement in turn.
							nSceneFxNameEnd = strContent.IndexOf('[', end);
							if (nSceneFxNameEnd < 0)
							{
								break;
							}
							string scenefxnumstr2 = strContent.Substring(end + 1, nSceneFxNameEnd - end - 1);
							int scenefxnum2 = int.Parse(scenefxnumstr2);
							if (scenefxnum2 <= 0)
							{
								break;
							}
							allSceneFxs[i] = new StructSceneFx2();
							allSceneFxs[i].name = scenefxname;
							allSceneFxs[i].Fxs = new StructSceneFx[scenefxnum2];
							// Each item is stored before its text is read, so a break inside this
							// loop leaves it with null name and path; OnLoadSceneFx skips items
							// whose path is null.
							for (int j = 0; j < scenefxnum2; j++)
							{
								StructSceneFx fxItem = new StructSceneFx();
								allSceneFxs[i].Fxs[j] = fxItem;

								end = strContent.IndexOf('[', nSceneFxNameEnd);
								nSceneFxNameEnd = strContent.IndexOf(']', end + 1);
								if (end < 0 || nSceneFxNameEnd < 0)
								{
									break;
								}
								string strDetail = strContent.Substring(end + 1, nSceneFxNameEnd - end - 1);
								// Design placements carry five ';'-separated fields and plain ones
								// four; position, rotation and scale follow in that order.
								string[] info = strDetail.Split(';');
								if ((isDesign && info.Length != 5) || (!isDesign && info.Length != 4))
								{
									break;
								}
								string path = string.Empty;
								if (isDesign)
								{
									// The design path is the first quoted text after the '[', held
									// in the leading field, which is why nStart shifts the vector
									// fields by one.
									int nPathStart = strContent.IndexOf('"', end + 1);
									if (nPathStart < 0)
									{
										break;
									}
									int nPathEnd = strContent.IndexOf('"', nPathStart + 1);
									if (nPathEnd < 0 || nPathEnd < nPathStart)
									{
										break;
									}
									path = strContent.Substring(nPathStart + 1, nPathEnd - nPathStart - 1);
								}
								int nStart = isDesign ? 1 : 0;
								string[] info_pos = info[nStart + 0].Split(',');
								string[] info_rot = info[nStart + 1].Split(',');
								string[] info_scale = info[nStart + 2].Split(',');
								// Each vector needs exactly three comma-separated numbers;
								// float.Parse uses the invariant culture.
								if (info_pos.Length != 3 || info_rot.Length != 3 || info_scale.Length != 3)
								{
									break;
								}

								fxItem.name = scenefxname;
								fxItem.path = path;
								fxItem.localPos = new UnityEngine.Vector3(float.Parse(info_pos[0], CultureInfo.InvariantCulture), float.Parse(info_pos[1], CultureInfo.InvariantCulture), float.Parse(info_pos[2], CultureInfo.InvariantCulture));
								fxItem.localRot = new UnityEngine.Vector3(float.Parse(info_rot[0], CultureInfo.InvariantCulture), float.Parse(info_rot[1], CultureInfo.InvariantCulture), float.Parse(info_rot[2], CultureInfo.InvariantCulture));
								fxItem.localScale = new UnityEngine.Vector3(float.Parse(info_scale[0], CultureInfo.InvariantCulture), float.Parse(info_scale[1], CultureInfo.InvariantCulture), float.Parse(info_scale[2], CultureInfo.InvariantCulture));
							}
							// Moves past the last ']' read so the next group's name search starts
							// after this group.
							start = nSceneFxNameEnd + 1;
						}
						// A missing Scene/fx node is only logged; the groups are still passed on,
						// with a null parent.
						Transform transFx = transform.Find("Scene/fx");
						if (transFx == null)
						{
							QDebug.Log(DEBUG_LEVEL.ERROR, "Scene/fx is NOT EXIST");
						}
						LoadSceneFx(allSceneFxs, transFx);
					}
				}
				else
				{
					// Special blocks are read only while GameConfig.IsChristmas is set; any other
					// non-matching block is skipped.
					bool isSpecial = strFxName.EndsWith("_special");
					if (isSpecial && GameConfig.IsChristmas)
					{
						//load meshs and fxs
						end = strContent.IndexOf(',', start);
						// Special blocks open with two counts, {meshes,effects, : for {1,2, one
						// mesh group and then two effect groups are read, and start is left on the
						// second ','.
						string specialmeshnumstr = strContent.Substring(start + 1, end - start - 1);
						int specialmeshnum = int.Parse(specialmeshnumstr);
						start = strContent.IndexOf(',', end + 1);
						string specialfxnumstr = strContent.Substring(end + 1, start - end - 1);
						int specialfxnum = int.Parse(specialfxnumstr);

						//mesh
						if (specialmeshnum > 0)
						{
							// Mesh groups use the same "name",count[...] layout as effect groups;
							// their brackets hold position;rotation;scale with no path.
							StructSceneMesh2[] allSceneMeshs = new StructSceneMesh2[specialmeshnum];
							for (int i = 0; i < specialmeshnum; i++)
							{
								start = strContent.IndexOf('"', start);
								if (start < 0)
								{
									break;
								}
								end = strContent.IndexOf('"', start + 1);
								if (end < 0)
								{
									break;
								}
								string specialmeshname = strContent.Substring(start + 1, end - start - 1);
								end = strContent.IndexOf(',', end);
								if (end < 0)
								{
									break;
								}
								nSceneFxNameEnd = strContent.IndexOf('[', end);
								if (nSceneFxNameEnd < 0)
								{
									break;
								}
								string scenefxnumstr2 = strContent.Substring(end + 1, nSceneFxNameEnd - end - 1);
								int scenefxnum2 = int.Parse(scenefxnumstr2);
								if (scenefxnum2 <= 0)
								{
									break;
								}
								allSceneMeshs[i] = new StructSceneMesh2();
								allSceneMeshs[i].name = specialmeshname;
								allSceneMeshs[i].Meshs = new StructSceneMesh[scenefxnum2];
								for (int j = 0; j < scenefxnum2; j++)
								{
									StructSceneMesh fxItem = new StructSceneMesh();
									allSceneMeshs[i].Meshs[j] = fxItem;

									end = strContent.IndexOf('[', nSceneFxNameEnd);
									nSceneFxNameEnd = strContent.IndexOf(']', end + 1);
									if (end < 0 || nSceneFxNameEnd < 0)
									{
										break;
									}
									string strDetail = strContent.Substring(end + 1, nSceneFxNameEnd - end - 1);
									string[] info = strDetail.Split(';');
									string[] info_pos = info[0].Split(',');
									string[] info_rot = info[1].Split(',');
									string[] info_scale = info[2].Split(',');
									if (info_pos.Length != 3 || info_rot.Length != 3 || info_scale.Length != 3)
									{
										break;
									}

									fxItem.name = specialmeshname;
									fxItem.localPos = new UnityEngine.Vector3(float.Parse(info_pos[0], CultureInfo.InvariantCulture), float.Parse(info_pos[1], CultureInfo.InvariantCulture), float.Parse(info_pos[2], CultureInfo.InvariantCulture));
									fxItem.localRot = new UnityEngine.Vector3(float.Parse(info_rot[0], CultureInfo.InvariantCulture), float.Parse(info_rot[1], CultureInfo.InvariantCulture), float.Parse(info_rot[2], CultureInfo.InvariantCulture));
									fxItem.localScale = new UnityEngine.Vector3(float.Parse(info_scale[0], CultureInfo.InvariantCulture), float.Parse(info_scale[1], CultureInfo.InvariantCulture), float.Parse(info_scale[2], CultureInfo.InvariantCulture));
								}
								start = nSceneFxNameEnd + 1;
							}
							Transform transMesh = transform.Find("Scene/Option/Mesh");
							if (transMesh == null)
							{
								QDebug.Log(DEBUG_LEVEL.ERROR, "Option/Mesh is NOT EXIST");
							}
							LoadSceneMesh(allSceneMeshs, transMesh);
						}

						//fx
						if (specialfxnum > 0)
						{
							// Effect groups continue from the cursor left by the mesh groups, so
							// in the text they follow the mesh groups.
							StructSceneFx2[] allSceneFxs = new StructSceneFx2[specialfxnum];
							for (int i = 0; i < specialfxnum; i++)
							{
								start = strContent.IndexOf('"', start);
								if (start < 0)
								{
									break;
								}
								end = strContent.IndexOf('"', start + 1);
								if (end < 0)
								{
									break;
								}
								string scenefxname = strContent.Substring(start + 1, end - start - 1);
								end = strContent.IndexOf(',', end);
								if (end < 0)
								{
									break;
								}
								nSceneFxNameEnd = strContent.IndexOf('[', end);
								if (nSceneFxNameEnd < 0)
								{
									break;
								}
								string scenefxnumstr2 = strContent.Substring(end + 1, nSceneFxNameEnd - end - 1);
								int scenefxnum2 = int.Parse(scenefxnumstr2);
								if (scenefxnum2 <= 0)
								{
									break;
								}
								allSceneFxs[i] = new StructSceneFx2();
								allSceneFxs[i].name = scenefxname;
								allSceneFxs[i].Fxs = new StructSceneFx[scenefxnum2];
								for (int j = 0; j < scenefxnum2; j++)
								{
									StructSceneFx fxItem = new StructSceneFx();
									allSceneFxs[i].Fxs[j] = fxItem;
									
									end = strContent.IndexOf('[', nSceneFxNameEnd);
									nSceneFxNameEnd = strContent.IndexOf(']', end + 1);
									if (end < 0 || nSceneFxNameEnd < 0)
									{
										break;
									}
									string strDetail = strContent.Substring(end + 1, nSceneFxNameEnd - end - 1);
									string[] info = strDetail.Split(';');
									string[] info_pos = info[0].Split(',');
									string[] info_rot = info[1].Split(',');
									string[] info_scale = info[2].Split(',');
									if (info_pos.Length != 3 || info_rot.Length != 3 || info_scale.Length != 3)
									{
										break;
									}
									
									fxItem.name = scenefxname;
									// An empty path makes OnLoadSceneFx keep the Scene/Option/Fx
									// parent.
									fxItem.path = string.Empty;
									fxItem.localPos = new UnityEngine.Vector3(float.Parse(info_pos[0], CultureInfo.InvariantCulture), float.Parse(info_pos[1], CultureInfo.InvariantCulture), float.Parse(info_pos[2], CultureInfo.InvariantCulture));
									fxItem.localRot = new UnityEngine.Vector3(float.Parse(info_rot[0], CultureInfo.InvariantCulture), float.Parse(info_rot[1], CultureInfo.InvariantCulture), float.Parse(info_rot[2], CultureInfo.InvariantCulture));
									fxItem.localScale = new UnityEngine.Vector3(float.Parse(info_scale[0], CultureInfo.InvariantCulture), float.Parse(info_scale[1], CultureInfo.InvariantCulture), float.Parse(info_scale[2], CultureInfo.InvariantCulture));
								}
								start = nSceneFxNameEnd + 1;
							}
							Transform transFx = transform.Find("Scene/Option/Fx");
							if (transFx == null)
							{
								QDebug.Log(DEBUG_LEVEL.ERROR, "Option/Fx is NOT EXIST");
							}
							LoadSceneFx(allSceneFxs, transFx);
						}
					}
				}
				// The '}' search starts wherever parsing stopped, which for a skipped block is
				// still its '{'; the next block's '{' is then searched after that '}'.
				start = strContent.IndexOf('}', start);
				if (start < 0)
				{
					QDebug.Log(DEBUG_LEVEL.ERROR, "Scene " + strSceneName + " Fx Config Error");
					break;
				}
				start = strContent.IndexOf('{', start);
			}
		}
		/// <summary>
		/// Loads each non-null group's prefab once, from an asset bundle when GameConfig.UseABScene
		/// is set and otherwise from the Model/ resource path, and lets OnLoadSceneMesh place it; a
		/// prefab that fails to load is skipped. Bundles are unloaded in a second pass, after every
		/// group has been placed.
		/// </summary>
		private void LoadSceneMesh(StructSceneMesh2[] allSceneMeshs, Transform transParent)
		{
			if (allSceneMeshs != null && allSceneMeshs.Length > 0)
			{
				for (int i = 0; i < allSceneMeshs.Length; i++)
				{
					if (allSceneMeshs[i] == null)
					{
						continue;
					}
					GameObject objFx = null;
					if (GameConfig.UseABScene)
					{
						objFx = QResourceManager.Instance.LoadMainAssetBundleWithDeps(allSceneMeshs[i].name, QAssetBundleType.Scene);
					}
					else
					{
						objFx = QResourceManager.LoadResource("Model/" + allSceneMeshs[i].name);
					}
					if (objFx != null)
					{
						OnLoadSceneMesh(objFx, allSceneMeshs[i], transParent);
					}
				}
				if (GameConfig.UseABScene)
				{
					for (int i = 0; i < allSceneMeshs.Length; i++)
					{
						if (allSceneMeshs[i] != null)
						{
							QResourceManager.Instance.UnloadWithDeps(allSceneMeshs[i].name, QAssetBundleType.Scene, false, false);
						}
					}
				}
			}
		}
		/// <summary>
		/// Same two-pass pattern as LoadSceneMesh for effects, switched by GameConfig.UseABFx and
		/// falling back to the Effect/Scene_FX/ resource path.
		/// </summary>
		private void LoadSceneFx(StructSceneFx2[] allSceneFxs, Transform transParent)
		{
			if (allSceneFxs != null && allSceneFxs.Length > 0)
			{
				QResourceManager QRM = QResourceManager.Instance;
				for (int i = 0; i < allSceneFxs.Length; i++)
				{
					if (allSceneFxs[i] == null)
					{
						continue;
					}
					GameObject objFx = null;
					if (GameConfig.UseABFx)
					{
						objFx = QRM.LoadFxAssetBundle(allSceneFxs[i].name, 2);
					}
					else
					{
						objFx = QResourceManager.LoadResource("Effect/Scene_FX/" + allSceneFxs[i].name);
					}
					if (objFx != null)
					{
						OnLoadSceneFx(objFx, allSceneFxs[i], transParent);
					}
				}
				if (GameConfig.UseABFx)
				{
					for (int i = 0; i < allSceneFxs.Length; i++)
					{
						if (allSceneFxs[i] != null)
						{
							QRM.UnloadWithDeps(allSceneFxs[i].name, QAssetBundleType.FX, false, false);
						}
					}
				}
			}
		}
		/// <summary>
		/// The loaded object serves every placement: entries before the last get a fresh
		/// Instantiate copy and the last reuses the object itself, so 3 entries yield two clones
		/// plus the original. If the last entry is skipped, the loaded object itself gets no
		/// placement.
		/// </summary>
		void OnLoadSceneMesh(UnityEngine.GameObject instance, object data, Transform transParent)
		{
			StructSceneMesh2 fx = (StructSceneMesh2)data;
			if (fx != null && fx.Meshs != null && fx.Meshs.Length > 0)
			{
				for (int i = 0; i < fx.Meshs.Length; i++)
				{
					StructSceneMesh item = fx.Meshs[i];
					if (item == null || item.name == null)
					{
						continue;
					}
					Transform go = (i < fx.Meshs.Length - 1) ? (Instantiate(instance) as GameObject).transform : instance.transform;
					go.name = item.name;
					go.parent = transParent;
					go.localPosition = item.localPos;
					go.localEulerAngles = item.localRot;
					go.localScale = item.localScale;
				}
			}
		}
		/// <summary>
		/// Works like OnLoadSceneMesh and then restarts each placed effect through
		/// QFxManager.Restart. A non-empty path is looked up with transform.Find relative to this
		/// object and replaces transParent, and that replacement also holds for the group's later
		/// items.
		/// </summary>
		void OnLoadSceneFx(UnityEngine.GameObject instance, object data, Transform transParent)
		{
			StructSceneFx2 fx = (StructSceneFx2)data;
			if (fx != null && fx.Fxs != null && fx.Fxs.Length > 0)
			{
				for (int i = 0; i < fx.Fxs.Length; i++)
				{
					StructSceneFx item = fx.Fxs[i];
					if (item == null || item.path == null)
					{
						continue;
					}
					if (item.path.Length > 0)
					{
						Transform transFxParent = transform.Find(item.path);
						if (transFxParent == null)
						{
							QDebug.Log(DEBUG_LEVEL.ERROR, "Design fx "+item.path+" is NOT EXIST");
						}
						transParent = transFxParent;
					}
					Transform go = (i < fx.Fxs.Length - 1) ? (Instantiate(instance) as GameObject).transform : instance.transform;
					go.name = item.name;
					go.parent = transParent;
					go.localPosition = item.localPos;
					go.localEulerAngles = item.localRot;
					go.localScale = item.localScale;
					QFxManager.Restart(go);
				}
			}
		}
		/// <summary>
		/// A parsed group: one prefab name plus all its placements.
		/// </summary>
		private class StructSceneFx2
		{
			public string name;
			public StructSceneFx[] Fxs;
		}
		/// <summary>
		/// Mesh counterpart of StructSceneFx2.
		/// </summary>
		private class StructSceneMesh2
		{
			public string name;
			public StructSceneMesh[] Meshs;
		}
	}
}
