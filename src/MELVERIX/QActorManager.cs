/*
 * Creates, pools and releases actor models such as monsters, pets, NPCs, mounts and heroes, along
 * with their faces, weapons, shadows and bone effects. Each create method resolves an AnimationCfg
 * and takes an ActorBase from a free list keyed by model name plus animation id, or from
 * ObjectPool when that list is empty. It loads the model bundle only when the ActorBase has no
 * instance, then calls Reset, builds animation effects and rescales. ReleaseActor sends instances,
 * faces and weapons back to keyed free lists with an expiry time, and FixedUpdate destroys and
 * unloads the expired ones. Init must run before any create, release or FixedUpdate, because the
 * dictionaries stay null until then; LoadAllFace fills the face templates that SetupFace later
 * clones.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
	[ExportToLua]
	public class QActorManager
	{
		/// <summary>
		/// Number of costume variants that LoadAllFace preloads for each non-common face; the
		/// suffix index j+1 runs from 1 to 12.
		/// </summary>
		private const int NUM_MAX_CLOTHES = 12;
		/// <summary>
		/// Costume index used when no clothes model is given; CreateActor also passes it to Reset
		/// for every non-hero actor.
		/// </summary>
		public const int DEFAULT_CLOTHES = 3;
		/// <summary>
		/// Created lazily by Instance and set back to null by Destroy, so the next access builds a
		/// new manager whose dictionaries stay null until Init is called again.
		/// </summary>
		private static QActorManager instance;
		/// <summary>
		/// Loaded from Resources on the first AttachShadow call and kept for every later shadow.
		/// </summary>
		private Object shadowTempl;
		/// <summary>
		/// Free actors keyed by model name concatenated with animation id, as GetFreeActorBase
		/// builds the key; for example model "m" with id 5 gives "m5".
		/// </summary>
		private Dictionary<string, FreeActorInfo> poolFreeActor;
		/// <summary>
		/// One hidden template instance per face name, filled by LoadFace; GetFreeFace clones from
		/// it when no pooled copy is free.
		/// </summary>
		private Dictionary<string, GameObject> dicFaceTemplate;
		/// <summary>
		/// LoadFace adds an entry here only for faces it found, so GetFreeFace uses the presence of
		/// a key to tell loaded faces from missing ones.
		/// </summary>
		private Dictionary<string, FreeObjInfo> poolFreeFace;
		/// <summary>
		/// Free weapons keyed by weapon asset name; entries are created on demand by GetFreeWeapon
		/// and ReleaseComponent.
		/// </summary>
		private Dictionary<string, FreeObjInfo> poolFreeWeapon;


		#region 构造
		[ExportToLua]
		public static QActorManager Instance
		{
			get
			{
				// The first access creates the manager but does not call Init, so the caller must
				// call Init before anything touches the pools.
				return instance ?? (instance = new QActorManager ());
			}
		}

		public void Init()
		{
			// Each call builds new dictionaries, so any objects pooled before the call are no
			// longer tracked by this manager.
			poolFreeActor = new Dictionary<string, FreeActorInfo>();
			dicFaceTemplate = new Dictionary<string, GameObject>();
			poolFreeFace = new Dictionary<string, FreeObjInfo>();
			poolFreeWeapon = new Dictionary<string, FreeObjInfo>();
		}

		public void Cleanup()
		{
			// Faces and their templates are kept here because they are preloaded once; only
			// Destroy, through ClearFaces, removes them.
			ClearPool(poolFreeActor);
			ClearPool(poolFreeWeapon);
		}

		private void ClearFaces()
		{
			// Pooled face copies are destroyed first, then the templates with DestroyImmediate and
			// allowDestroyingAssets set to true, and finally the template dictionary is emptied.
			ClearPool(poolFreeFace);
			foreach (var item in dicFaceTemplate)
			{
				if (item.Value != null)
					GameObject.DestroyImmediate(item.Value, true);
			}

			dicFaceTemplate.Clear();
		}

		public static void Destroy()
		{
			// Order matters: Cleanup and ClearFaces both need the live dictionaries, and only
			// after that is the singleton dropped.
			if (instance != null)
			{
				instance.Cleanup();
				instance.ClearFaces();
				instance = null;
			}
		}
		#endregion

		public void LoadAllFace()
		{
			// The bundle is loaded with its dependencies, every FaceCfg is turned into templates,
			// and the bundle is unloaded at the end even if it failed to load; the templates
			// survive because they are instantiated copies.
			AssetBundle assetBundle = QResourceManager.Instance.LoadAllAssetBundleWithDeps("1_HeroFace", QAssetBundleType.Character);
			if (assetBundle != null)
			{
				IList<CfgBase> cfgList = CfgManager.GetConfig<FaceCfg>();
				for (int i = 0; i < cfgList.Count; i++)
				{
					FaceCfg faceCfg = cfgList[i] as FaceCfg;
					// Integer division by 100, so a config Id of 1203 gives faceId 12.
					int faceId = faceCfg.Id / 100;
					string strFace = faceCfg.Face;
					if (faceCfg.Common != 1)
					{
						// 跟职业，性别相关的面部，预加载所有职业的
						for (int j = 0; j < NUM_MAX_CLOTHES; ++j)
						{
							// For Face "face_a", faceId 12 and j = 0 the name is "face_a_1201";
							// for j = 11 it is "face_a_1212". D2 pads each number to two digits.
							string strFaceModel = strFace + string.Format("_{0:D2}{1:D2}", faceId, j+1);
							LoadFace(assetBundle, strFaceModel);
						}
					}
					else
					{
						// 通用的面部
						LoadFace(assetBundle, strFace);
					}
				}
			}
			// Unloading here is possible because every template was already instantiated into the
			// scene.
			QResourceManager.Instance.UnloadWithDeps("1_HeroFace", QAssetBundleType.Character);
		}

		private void LoadFace(AssetBundle assetBundle, string strFace)
		{
			// Names already loaded are skipped, so several configs that share one face name load
			// it only once.
			if (!dicFaceTemplate.ContainsKey(strFace))
			{
				Object face = assetBundle.Load(strFace);
				if (face != null)
				{
					// The instantiated copy becomes the template, parented under the face pool
					// transform and named after the face so it can be found again.
					GameObject obj = (GameObject)Object.Instantiate(face);
					if (obj == null)
					{
						QDebug.Log(DEBUG_LEVEL.DEBUGGER, "1_HeroFace NOT contain " + strFace, DEBUG_CATEGORY.RESOURCE);
						return;
					}
					obj.transform.parent = QSceneManager.transPoolFace;
					obj.name = strFace;
					dicFaceTemplate.Add(strFace, obj);
					// The template and the empty free list are added together, so a key in
					// poolFreeFace always has a template behind it.
					poolFreeFace.Add(strFace, new FreeObjInfo());
				}
				else
				{
					QDebug.Log(DEBUG_LEVEL.DEBUGGER, "1_HeroFace NOT contain " + strFace, DEBUG_CATEGORY.RESOURCE);
				}
			}
		}

		/// <summary>
		/// Returns null only when the face name was never loaded. Otherwise it takes the oldest
		/// pooled copy from the front of the list, or clones the template when the list is empty or
		/// that copy was destroyed.
		/// </summary>
		private Transform GetFreeFace(string strFace)
		{
			Transform trans = null;
			FreeObjInfo lstFace = null;
			if (!poolFreeFace.TryGetValue(strFace, out lstFace))
			{
				QDebug.Log(DEBUG_LEVEL.DEBUGGER, "1_HeroFace NOT contain " + strFace, DEBUG_CATEGORY.RESOURCE);
				return trans;
			}
			if (lstFace.listFree.Count > 0)
			{
				// A destroyed GameObject compares equal to null in Unity; such an entry is still
				// removed and a new clone is made below.
				if (lstFace.listFree[0] != null)
				{
					trans = lstFace.listFree[0].transform;
				}
				lstFace.listFree.RemoveAt(0);
				// listFree and listLifeTime are parallel lists, so both drop the same index to
				// stay aligned.
				lstFace.listLifeTime.RemoveAt(0);
			}
			if (trans == null)
			{
				// The indexer relies on LoadFace having added the template at the same time as the
				// free-list key checked above.
				GameObject templObj = dicFaceTemplate[strFace];
				GameObject obj = ((GameObject)Object.Instantiate(templObj));
				obj.name = strFace;
				trans = obj.transform;
			}
			return trans;
		}

		/// <summary>
		/// Returns null when no pooled copy exists, and the caller then loads the weapon from its
		/// bundle. An unknown model name gets an empty list, so later releases have somewhere to
		/// go.
		/// </summary>
		public Transform GetFreeWeapon(string model)
		{
			Transform trans = null;
			FreeObjInfo lstGun = null;
			if (!poolFreeWeapon.TryGetValue(model, out lstGun))
			{
				lstGun = new FreeObjInfo ();
				poolFreeWeapon.Add (model, lstGun);
			}
			if (lstGun.listFree.Count > 0)
			{
				if (lstGun.listFree[0] != null)
				{
					trans = lstGun.listFree[0].transform;
				}
				lstGun.listFree.RemoveAt(0);
				lstGun.listLifeTime.RemoveAt(0);
			}
			return trans;
		}

		/// <summary>
		/// A pool hit reuses an ActorBase whose instance already holds its body effects; a miss
		/// takes a fresh ActorBase from ObjectPool with no instance, so the caller loads the model.
		/// </summary>
		private ActorBase GetFreeActorBase(string model, int animId)
		{
			ActorBase free = null;
			FreeActorInfo lstFree = null;
			if (!poolFreeActor.TryGetValue(model + animId, out lstFree))
			{
				lstFree = new FreeActorInfo ();
				poolFreeActor.Add (model + animId, lstFree);
			}
			if (lstFree.listFree.Count > 0)
			{
				free = lstFree.listFree[0];
				lstFree.listFree.RemoveAt(0);
				// Removing from both parallel lists at index 0 keeps each expiry time paired with
				// its actor.
				lstFree.listLifeTime.RemoveAt(0);
				GameObject go = free.Instance;
				if (go != null)
				{
					// set inactive in releasecomponent, it maybe contained by half-free list, so set active here.
					if (!go.activeSelf)
					{
						go.SetActive(true);
					}
					// reset rotation to avoid change in warstart and war scene.
					go.transform.localRotation = Quaternion.identity;
					Animation anim = go.GetComponent<Animation>();
					if (anim != null)
					{
						anim.enabled = false;
						anim.enabled = true;
					}
				}
			}
			if (free == null)
			{
				// A fresh ActorBase from ObjectPool has a null Instance, which sends the caller
				// into the bundle-loading branch.
				free = ObjectPool<ActorBase>.Get();
			}
			// only in the init stage will ActorBase's Instance be null.
			if (free.Instance == null)
			{
				// Clearing both effect lists and setting Scale to 1 lets CreateActorFx and
				// ScaleActorWithFx start from a known base for the new model.
				free.AllFx = free.AllWeaponFx = null;
				free.Scale = 1;
			}
			return free;
		}

		/***********std interface************/
		[ExportToLua]
		public ActorBase CreateMapGuardian(MapGuardianCfg mapGuardianCfg, AnimationCfg animationCfg = null, bool isScale = false)
		{
			int modelId;
			// In daemon mode DemonModle is used, otherwise Model; the chosen id matters only when
			// no animationCfg was passed in.
			if (QGuardianData.Instance.IsDaemonMode(mapGuardianCfg))
			{
				modelId = mapGuardianCfg.DemonModle;
			}
			else
			{
				modelId = mapGuardianCfg.Model;
			}

			if (animationCfg == null)
			{
				animationCfg = CfgManager.GetConfigById<AnimationCfg>(modelId, false);
			}

			// With isScale false the actor is created at scale 1 and the config's Scale is
			// ignored.
			return CreateActor((int)QActorType.MAPGUARDIAN, mapGuardianCfg, animationCfg, isScale ? mapGuardianCfg.Scale : 1);
		}

		[ExportToLua]
		public ActorBase CreatePet(PetCfg petCfg, int modelId)
		{
			// if model in petCfg == 0, use Model. 
			AnimationCfg animationCfg = CfgManager.GetConfigById<AnimationCfg>(modelId == 0 ? petCfg.Model : modelId, false);
			
			// No scale or location is passed, so this overload always creates the pet at scale 1
			// at the local origin.
			return CreateActor((int)QActorType.PET, petCfg, animationCfg);
		}

		[ExportToLua]
		public ActorBase CreatePet(PetCfg petCfg, AnimationCfg animationCfg = null, bool isScale = false, bool isReLocate = false)
		{
			if (animationCfg == null)
			{
				animationCfg = CfgManager.GetConfigById<AnimationCfg>(petCfg.Model, false);
			}
			
			float locateX = 0;
			float locateY = 0;

			// Locate must hold "x;y" with integer parts, for example "3;-2" gives locateX 3 and
			// locateY -2; int.Parse throws on a non-integer part, and a missing part raises an
			// index error.
			if (isReLocate) 
			{
				string[] strArray = petCfg.Locate.Split(';');			
				locateX = int.Parse(strArray[0]);
				locateY = int.Parse (strArray [1]);
			}				

			// locateX and locateY are still 0 when isReLocate is false, so the ternaries pass the
			// same values either way.
			return CreateActor((int)QActorType.PET, petCfg, animationCfg, isScale ? petCfg.Scale : 1, isReLocate? locateX : 0, isReLocate? locateY : 0);
		}

		[ExportToLua]
		public ActorBase CreateMonster(MonsterDescCfg monsterCfg, AnimationCfg animationCfg = null, bool isScale = false)
		{
			if (animationCfg == null)
			{
				// Same pattern as the other wrappers: the animation config comes from the config's
				// Model when none is supplied, and scale is used only when isScale is set.
				animationCfg = CfgManager.GetConfigById<AnimationCfg>(monsterCfg.Model, false);
			}
			
			return CreateActor((int)QActorType.MONSTER, monsterCfg, animationCfg, isScale ? monsterCfg.Scale : 1);
		}

		[ExportToLua]
		public ActorBase CreateWildMonster(WildMonsterCfg wildMonsterCfg, AnimationCfg animationCfg = null, bool isScale = false)
		{
			if (animationCfg == null)
			{
				animationCfg = CfgManager.GetConfigById<AnimationCfg>(wildMonsterCfg.Model, false);
			}
			
			return CreateActor((int)QActorType.WILDMONSTER, wildMonsterCfg, animationCfg, isScale ? wildMonsterCfg.Scale : 1);
		}

		[ExportToLua]
		public ActorBase CreateBeast(BeastCfg beastCfg, AnimationCfg animationCfg = null, bool isScale = false)
		{
			if (animationCfg == null)
			{
				animationCfg = CfgManager.GetConfigById<AnimationCfg>(beastCfg.Model, false);
			}
			
			return CreateActor((int)QActorType.BEAST, beastCfg, animationCfg, isScale ? beastCfg.Scale : 1);
		}

		[ExportToLua]
		public ActorBase CreateNpc(NpcCfg npcCfg, AnimationCfg animationCfg = null, bool isScale = false)
		{
			if (animationCfg == null)
			{
				animationCfg = CfgManager.GetConfigById<AnimationCfg>(npcCfg.Model, false);
			}
			
			return CreateActor((int)QActorType.NPC, npcCfg, animationCfg, isScale ? npcCfg.Scale : 1);
		}

		[ExportToLua]
		public ActorBase CreatePatrolNpc(PatrolNpcCfg patrolNpcCfg, AnimationCfg animationCfg = null, bool isScale = false)
		{
			int npcId = patrolNpcCfg.Npcid;

			NpcCfg npcCfg = CfgManager.GetConfigById<NpcCfg>(npcId);
			// Returns null when the referenced NpcCfg is missing; the model and scale come from
			// that NpcCfg, while the PatrolNpcCfg is what CreateActor stores.
			if(npcCfg == null)
			{
				return null;
			}

			if (animationCfg == null)
			{
				animationCfg = CfgManager.GetConfigById<AnimationCfg>(npcCfg.Model, false);
			}

			return CreateActor((int)QActorType.PATROLNPC, patrolNpcCfg, animationCfg, isScale ? npcCfg.Scale : 1);
		}

		#region 泛型actor create
		[ExportToLua]
		public ActorBase CreateActor(int actorType, int configId, AnimationCullingType type = AnimationCullingType.BasedOnRenderers, int selectModel = 0)
		{
			// Unlike the typed wrappers, this path always applies the config's Scale. Actor types
			// missing from the switch, including the player types, leave config null, so the
			// method only logs and returns null.
			float scale = 1;
			CfgBase config = null;
			AnimationCfg animConfig = null;

			switch(actorType)
			{
			case (int)QActorType.WILDMONSTER:
			{
				WildMonsterCfg wildMonsterCfg = CfgManager.GetConfigById<WildMonsterCfg>(configId); 
				scale = wildMonsterCfg.Scale;
				animConfig = CfgManager.GetConfigById<AnimationCfg>(wildMonsterCfg.Model, false);
				config = wildMonsterCfg;   
				break;   
			}
			case (int)QActorType.MONSTER:
			{
				MonsterDescCfg monsterCfg = CfgManager.GetConfigById<MonsterDescCfg>(configId);
				scale = monsterCfg.Scale;
				animConfig = CfgManager.GetConfigById<AnimationCfg>(monsterCfg.Model, false);
				config = monsterCfg;
				break;
			}
			case (int)QActorType.PET:
			{
				PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(configId);
				scale = petCfg.Scale;
				config = petCfg;

				// if model in petCfg == 0, use Model. 
				animConfig = CfgManager.GetConfigById<AnimationCfg>(selectModel == 0 ? petCfg.Model : selectModel, false);
				break;
			}
			case (int)QActorType.NPC:
			{
				NpcCfg npcCfg = CfgManager.GetConfigById<NpcCfg>(configId);
				scale = npcCfg.Scale;
				animConfig = CfgManager.GetConfigById<AnimationCfg>(npcCfg.Model, false);
				config = npcCfg;
				break;
			}
			case (int)QActorType.BEAST:
			{
				BeastCfg beastCfg = CfgManager.GetConfigById<BeastCfg>(configId); 
				scale = beastCfg.Scale;
				animConfig = CfgManager.GetConfigById<AnimationCfg>(beastCfg.Model, false);
				config = beastCfg;   
				break;   
			}
			case (int)QActorType.PATROLNPC:
			{
				PatrolNpcCfg patrolNpcCfg = CfgManager.GetConfigById<PatrolNpcCfg>(configId);
				// A patrol NPC has no model of its own; it borrows model and scale from the NPC it
				// points to.
				int npcId = patrolNpcCfg.Npcid;
				
				NpcCfg npcCfg = CfgManager.GetConfigById<NpcCfg>(npcId);
				if(npcCfg == null)
				{
					return null;
				}
				scale = npcCfg.Scale;
				animConfig = CfgManager.GetConfigById<AnimationCfg>(npcCfg.Model, false);
				config = patrolNpcCfg;
				break;
			}
			
			case (int)QActorType.MOUNT:
			{
				MountCfg mountCfg = CfgManager.GetConfigById<MountCfg>(configId);
				scale = mountCfg.Scale;
				animConfig = CfgManager.GetConfigById<AnimationCfg>(mountCfg.Model, false);
				config = mountCfg;   
				break;
			}
			case (int)QActorType.TRANSFORMATION:
			{
				TransformationCfg transformationCfg = CfgManager.GetConfigById<TransformationCfg>(configId);
				scale = transformationCfg.Scale;
				animConfig = CfgManager.GetConfigById<AnimationCfg>(transformationCfg.Model, false);
				config = transformationCfg;
				break;
			}
			default:
				QDebug.Log(DEBUG_LEVEL.DEBUGGER, "Player Or OtherPlayer Should Not Use This Function", DEBUG_CATEGORY.ACTOR);
				break;
			}

			ActorBase ab = null;
			// Only a resolved config leads to creation; an unknown type returns null without
			// touching the pools.
			if (config != null)
			{
				ab = CreateActor(actorType, config, animConfig, scale);
			}

			if (ab != null)
			{
				// The culling type is applied after creation, so pooled actors get it overwritten
				// on every call; the default is BasedOnRenderers.
				Animation anim = ab.Instance.GetComponent<Animation>();
				if (anim != null)
				{
					anim.cullingType = type;
				}
			}
			return ab;
		}

		/// <summary>
		/// Player types only log a warning here and still go on. animConfig must be non-null
		/// because its Model and Id form the pool key.
		/// </summary>
		public ActorBase CreateActor(int actorType, CfgBase config, AnimationCfg animConfig, float scale = 1, float locateX = 0, float locateY = 0)
		{
			if (actorType == (int)QActorType.PLAYER || actorType == (int)QActorType.OTHERPLAYER)
			{
				QDebug.Log(DEBUG_LEVEL.DEBUGGER, "Should Use CreateHero", DEBUG_CATEGORY.RESOURCE);
			}
			ActorBase monsterBase = GetFreeActorBase(animConfig.Model, animConfig.Id);
			if (monsterBase.Instance == null)
			{
				// The bundle is loaded only for a fresh ActorBase; body effects are created in
				// that same branch, so pooled actors keep the ones made at first load.
				monsterBase.Instance = QResourceManager.Instance.LoadMainAssetBundleWithDeps(animConfig.Model, QAssetBundleType.Character);
				if (monsterBase.Instance != null)
				{
					monsterBase.Instance.transform.ChangeLayer(GameConfig.LAYER_Actor);

					// create effect on actor body/weapon bone.
					CreateActorFx(monsterBase, animConfig, animConfig.listFx, false);
				}
			}
			// Non-hero actors are always reset with DEFAULT_CLOTHES and a battle flag of 1.
			monsterBase.Reset(actorType, config, animConfig, DEFAULT_CLOTHES, 1);
			
			// create anim effect.
			CreateActorAnimEffect(monsterBase);
			
			// Compared with a 0.001 tolerance; a pooled actor already at 1.5 and asked for 1.5
			// skips the rescale and its effects are not touched.
			if (Mathf.Abs(scale - monsterBase.Scale) > 0.001f)
			{
				ScaleActorWithFx(monsterBase, scale);
			}
			
			monsterBase.Instance.transform.localPosition = new Vector3(locateX, locateY, monsterBase.Instance.transform.localPosition.y);
			
			return monsterBase;
		}

		/// <summary>
		/// Follows bag item, then FashionPriceCfg, then FashionCfg by GroupId, then EquipmentCfg by
		/// ItemId. It returns null if the id is 0 or less, or if any link in that chain is missing.
		/// </summary>
		private EquipmentCfg GetFashsionClothesEquipmentCfg(int fashion_clothes_id)
		{
			EquipmentCfg clothesConfig = null;
			if (fashion_clothes_id > 0)
			{
				QBagFashionItem fashionItem = QYBagData.Instance.GetFashionInBag(fashion_clothes_id);
				if (fashionItem != null)
				{
					FashionPriceCfg priceCfg = CfgManager.GetConfigById<FashionPriceCfg>(fashionItem.cfgId);
					if (priceCfg != null)
					{
						FashionCfg settingCfg = CfgManager.GetConfigById<FashionCfg>((int)priceCfg.GroupId);
						if (settingCfg != null)
						{
							clothesConfig = settingCfg.ItemId > 0 ? CfgManager.GetConfigById<EquipmentCfg>(settingCfg.ItemId) : null;
						}
					}
				}
			}
			return clothesConfig;
		}
		
		/// <summary>
		/// Same lookup chain as the clothes helper, for the fashion weapon id.
		/// </summary>
		private EquipmentCfg GetFashsionWeaponEquipmentCfg(int fashion_weapon_id)
		{
			EquipmentCfg clothesConfig = null;
			if (fashion_weapon_id > 0)
			{
				QBagFashionItem fashionItem = QYBagData.Instance.GetFashionInBag(fashion_weapon_id);
				if (fashionItem != null)
				{
					FashionPriceCfg priceCfg = CfgManager.GetConfigById<FashionPriceCfg>(fashionItem.cfgId);
					if (priceCfg != null)
					{
						FashionCfg settingCfg = CfgManager.GetConfigById<FashionCfg>((int)priceCfg.GroupId);
						if (settingCfg != null)
						{
							clothesConfig = settingCfg.ItemId > 0 ? CfgManager.GetConfigById<EquipmentCfg>(settingCfg.ItemId) : null;
						}
					}
				}
			}
			return clothesConfig;
		}

		[ExportToLua]
		public ActorBase CreateOwnHero(int isBattle = 0, bool isWeapon = true, bool isShadow = false)
		{
			// A fashion outfit takes priority; the equipped YIFU item is used only when no fashion
			// clothes resolve.
			EquipmentCfg clothesConfig = GetFashsionClothesEquipmentCfg(QYPlayerInfoData.Instance.PlayerInfo.fashion_clothes_id);			
			if (clothesConfig == null)
			{
				ProtoBuf.EquipmentDto clothesGroup = QYEquipmentData.Instance.GetEquippedEquipmentByType(QEquipmentType.YIFU);
				clothesConfig = (clothesGroup != null) ? CfgManager.GetConfigById<EquipmentCfg>(clothesGroup.config_id) : null;
			}
			EquipmentModelStruct clothesModel = (clothesConfig != null) ? clothesConfig.ModelStruct : null;
			
            ActorBase ab = CreateHeroAux(QYPlayerInfoData.Instance.Config, clothesModel, QYPlayerInfoData.Instance.AnimCfg,
                                         isBattle, isShadow);

			if(isWeapon)
			{
				// The clothes helper has the same body as the weapon helper, so passing the weapon
				// id here resolves the fashion weapon. The equipped WUQI item is the fallback.
				EquipmentCfg weaponConfig = GetFashsionClothesEquipmentCfg(QYPlayerInfoData.Instance.PlayerInfo.fashion_weapon_id);
				if(weaponConfig == null)
				{
					ProtoBuf.EquipmentDto weaponGroup = QYEquipmentData.Instance.GetEquippedEquipmentByType(QEquipmentType.WUQI);
					weaponConfig = (weaponGroup != null) ? CfgManager.GetConfigById<EquipmentCfg>(weaponGroup.config_id) : null;
				}
				EquipmentModelStruct weaponModel = (weaponConfig != null) ? weaponConfig.ModelStruct : null;
				if (ab != null)
				{
					// A null weaponModel here makes ChangeWeapon fall back to the profession's
					// InitWeapon for player types.
					ChangeWeapon(ab, weaponModel);
				}
			}

            return ab;
        }

		/// <summary>
		/// 创建已婚情况下的英雄模型
		/// </summary>
		/// <returns>The own marry hero.</returns>
		public ActorBase CreateOwnMarryHero(int isBattle = 0, bool isWeapon = true, bool isShadow = false)
		{
			// Clothes and weapon come only from the profession's MarryClothes and MarryWeapon ids;
			// a value of 0 or less means the default costume or InitWeapon.
			EquipmentCfg clothesConfig = QYPlayerInfoData.Instance.Config.MarryClothes > 0 ? CfgManager.GetConfigById<EquipmentCfg>(QYPlayerInfoData.Instance.Config.MarryClothes) : null;
			EquipmentModelStruct clothesModel = (clothesConfig != null) ? clothesConfig.ModelStruct : null;
			
            ActorBase ab = CreateHeroAux(QYPlayerInfoData.Instance.Config, clothesModel, QYPlayerInfoData.Instance.AnimCfg,
			                             isBattle, isShadow);

			EquipmentCfg weaponConfig = QYPlayerInfoData.Instance.Config.MarryWeapon > 0 ? CfgManager.GetConfigById<EquipmentCfg>(QYPlayerInfoData.Instance.Config.MarryWeapon) : null;
			EquipmentModelStruct weaponModel = (weaponConfig != null) ? weaponConfig.ModelStruct : null;
			if (ab != null)
			{
				ChangeWeapon(ab, weaponModel);
			}

            return ab;
		}
		
		[ExportToLua]
		public ActorBase CreateHero(int configId, int clothConfigId, int weaponConfigId, int isBattle, bool isShadow)
		{
			// Returns null when the profession or its animation config is missing; the weapon is
			// applied only after the actor was built.
			EquipmentCfg clothesConfig = clothConfigId > 0 ? CfgManager.GetConfigById<EquipmentCfg>(clothConfigId) : null;
			EquipmentModelStruct clothesModel = (clothesConfig != null) ? clothesConfig.ModelStruct : null;

			ActorBase ab = null;
			ProfessionCfg good = CfgManager.GetConfigById<ProfessionCfg>(configId);
			if (good != null)
			{				
				AnimationCfg animConfig = CfgManager.GetConfigById<AnimationCfg>(good.Model, false);
				if (animConfig != null)
				{
	                ab = CreateHeroAux(good, clothesModel, animConfig, isBattle, isShadow);
				}
				
				if (ab != null)
				{
					EquipmentCfg weaponConfig = weaponConfigId > 0 ? CfgManager.GetConfigById<EquipmentCfg>(weaponConfigId) : null;
					EquipmentModelStruct weaponModel = (weaponConfig != null) ? weaponConfig.ModelStruct : null;
					ChangeWeapon (ab, weaponModel);
				}
			}

			return ab;
		}

		[ExportToLua]
		public ActorBase CreateHero(ProfessionCfg professionCfg, AnimationCfg animConfig, EquipmentCfg clothesConfig, EquipmentCfg weaponConfig, int isBattle = 0, bool isShadow = false)
		{
			// Here the caller supplies the configs, and only the animation config is looked up
			// when it is null.
			EquipmentModelStruct clothesModel = (clothesConfig != null) ? clothesConfig.ModelStruct : null;

			ActorBase ab = null;
			if (professionCfg != null)
			{				
				if (animConfig == null)
				{
					animConfig = CfgManager.GetConfigById<AnimationCfg>(professionCfg.Model, false);
				}
				if (animConfig != null)
				{
					ab = CreateHeroAux(professionCfg, clothesModel, animConfig, isBattle, isShadow);
				}
				
				if (ab != null)
				{
					EquipmentModelStruct weaponModel = (weaponConfig != null) ? weaponConfig.ModelStruct : null;
					ChangeWeapon (ab, weaponModel);
				}
			}
			
			return ab;
		}
        /// <summary>
        /// Create the hero.
        /// </summary>
        /// <returns>The role.</returns>
		private ActorBase CreateHeroAux(ProfessionCfg config, EquipmentModelStruct clothesModel, AnimationCfg animConfig,
		                                int isBattle, bool isShadow)
		{
			// Uses the clothes model's costume index, or DEFAULT_CLOTHES (3) when there is none.
			int costumeType = (clothesModel != null) ? clothesModel.Clothes : DEFAULT_CLOTHES;
			string modelName = animConfig.Model;
			// With model "hero" and costume 3: SuperFight gives "hero_world_03", Fight gives
			// "hero_13", and any other state gives "hero_03". D1 sets a minimum of one digit.
			if (isBattle == (int)FightState.SuperFight)
			{
				modelName += string.Format("_world_0{0:D1}", costumeType);
			}
			else
			{
				modelName += string.Format("_{0:D1}{1:D1}", isBattle == (int)FightState.Fight ? 1 : 0, costumeType);
			}
            // The pool key is the variant name plus the animation id, so each costume and battle
            // variant is pooled separately.
            ActorBase playerBase = GetFreeActorBase(modelName, animConfig.Id);
			// Set before Reset and before the bundle branch, so a reused actor also takes the new
			// clothes model.
			playerBase.ClothesModel = clothesModel;
			if (playerBase.Instance == null)
			{
				playerBase.Instance = QResourceManager.Instance.LoadMainAssetBundleWithDeps(modelName, QAssetBundleType.Character);
				if (playerBase.Instance != null)
				{
					playerBase.Instance.transform.ChangeLayer(GameConfig.LAYER_Actor);
					// create effect on actor body/weapon bone.
					if (animConfig.listFx != null)
					{
						CreateActorFx(playerBase, animConfig, animConfig.listFx, false);
					}
					// Clothes effect Fx2 applies when the profession Id is above 10 and Fx when it
					// is below 10; an Id of exactly 10 gets neither.
					if (config.Id > 10
					    && clothesModel != null && clothesModel.Fx2 != null)
					{
						CreateActorFx(playerBase, animConfig, clothesModel.Fx2, false);
					}
					if (config.Id < 10
					    && clothesModel != null && clothesModel.Fx != null)
					{
						CreateActorFx(playerBase, animConfig, clothesModel.Fx, false);
					}
				}
			}

            playerBase.Reset(1, config, animConfig, costumeType, isBattle);

			// create anim effect.
			CreateActorAnimEffect(playerBase);

			// Heroes are always brought back to scale 1; a pooled hero last scaled to 2 has its
			// effects rescaled by 0.5 here.
			if (Mathf.Abs(1 - playerBase.Scale) > 0.001f)
			{
				ScaleActorWithFx(playerBase, 1);
			}
            if (isShadow)
            {
                // A shadow is attached only on request; AttachShadow itself skips actors that
                // already have one.
                AttachShadow(playerBase);
            }
            return playerBase;
		}
		#endregion

		[ExportToLua]
		public void AddColliderBox(ActorBase actorBase, float scale = 1)
		{
			if (actorBase != null)
			{
				// Only the width follows the scale argument; the height is taken straight from the
				// animation config.
				QCommon.AddColliderToActor(actorBase.Instance.transform, actorBase.AnimConfig.Width * scale, actorBase.AnimConfig.Height);
			}
		}

		[ExportToLua]
		public void ScaleActorWithFx(ActorBase actorBase, float scale)
		{
			// Both the actor and its instance are needed, because the scale is set on the
			// instance's transform.
			if (actorBase != null && actorBase.Instance != null)
			{
				actorBase.Instance.transform.localScale = Vector3.one * scale;
				// The stored Scale is the world scale on x, so parent scaling counts. For example
				// Scale 1 to a requested 2 under an unscaled parent gives newScale 2 and diffScale
				// 2; going back to 1 later gives 0.5.
				float newScale = actorBase.Instance.transform.lossyScale.x;
				if (Mathf.Abs(newScale - actorBase.Scale) > 0.001f)
				{
					// Particles are scaled by the ratio rather than the absolute value because
					// each effect already carries the previous Scale.
					float diffScale = newScale / actorBase.Scale;
					if (actorBase.AllFx != null)
					{
						for (int i = 0; i < actorBase.AllFx.Count; i++)
						{
							QFxManager.FxInfo fi = actorBase.AllFx[i];
							if (fi != null)
							{
								QFxManager.ScaleParticleRC(fi, diffScale);
							}
						}
					}
					if (actorBase.AllWeaponFx != null)
					{
						for (int i = 0; i < actorBase.AllWeaponFx.Count; i++)
						{
							QFxManager.FxInfo fi = actorBase.AllWeaponFx[i];
							if (fi != null)
							{
								QFxManager.ScaleParticleRC(fi, diffScale);
							}
						}
					}
					// Scale is updated only when the world scale really changed, so the next call
					// computes its ratio from this value.
					actorBase.Scale = newScale;
				}
			}
			else
			{
				Debug.LogError("ScaleActorWithFx while the actor is null!");
			}
		}

		/// <summary>
		/// Each effect is taken from the FxManager pool at the bone named in its struct, with an
		/// Offset and Rotation of at least three entries. A new effect is scaled to the actor's
		/// current Scale, so later ratio-based rescaling stays consistent.
		/// </summary>
		private void CreateActorFx(ActorBase actorBase, AnimationCfg animConfig, AnimationFxStruct[] fxsStruct, bool isWeapon)
		{
			if (actorBase != null && fxsStruct != null && fxsStruct.Length > 0)
			{
				for (int i = 0; i < fxsStruct.Length; i++)
				{
					AnimationFxStruct animationFxStruct = fxsStruct[i];
					string bonePath = animConfig.GetBonePath(animationFxStruct.BoneName);
					// Transform.Find returns null for a missing path, and the effect is then
					// created without a bone parent.
					var boneTrans = actorBase.Instance.transform.Find(bonePath);
					var fxInfo = QFxManager.Instance.CreateFxWithPool(animationFxStruct.Fx,
					                                                  1,
					                                                  boneTrans,
					                                                  new Vector3(animationFxStruct.Offset[0], animationFxStruct.Offset[1], animationFxStruct.Offset[2]),
					                                                  Quaternion.Euler(animationFxStruct.Rotation[0], animationFxStruct.Rotation[1], animationFxStruct.Rotation[2])
					                                                  );
					if (fxInfo != null && fxInfo.fxObject != null)
					{
						fxInfo.fxObject.name = animationFxStruct.Fx;
						if (Mathf.Abs(actorBase.Scale - 1) > 0.001f)
						{
							QFxManager.ScaleParticleRC(fxInfo, actorBase.Scale);
						}
						// Weapon effects are kept apart so RemoveActorFx(…, true) can release them
						// on a weapon change without touching body effects.
						if (isWeapon)
						{
							if (actorBase.AllWeaponFx == null)
							{
								actorBase.AllWeaponFx = new List<QFxManager.FxInfo>();
							}
							actorBase.AllWeaponFx.Add(fxInfo);
						}
						else
						{
							if (actorBase.AllFx == null)
							{
								actorBase.AllFx = new List<QFxManager.FxInfo>();
							}
							actorBase.AllFx.Add(fxInfo);
						}
					}
				}
			}
		}

        /// <summary>
        /// Builds, for each animation name in the config, a list of inactive effects with their
        /// delay and duration. The build is skipped when AllAnimFxDic exists; ReleaseActor releases
        /// these effects and nulls the dictionary, so each create after a release builds them
        /// again.
        /// </summary>
        private void CreateActorAnimEffect(ActorBase actorBase)
		{
			if (actorBase != null 
			    &&	actorBase.Instance != null
			    && actorBase.AnimConfig != null
			    && actorBase.AnimConfig.AnimationEffectDic != null
			    && actorBase.AllAnimFxDic == null)   // if has been created in pool, just use it.
			{
				actorBase.AllAnimFxDic = new Dictionary<string, List<AnimationEffectStruct>>();

				foreach (var item in actorBase.AnimConfig.AnimationEffectDic)
				{
					List<SkillEffectStruct> effectList = item.Value;
					if (effectList != null)
					{
						List<AnimationEffectStruct> animationEffectList = new List<AnimationEffectStruct>();
						for (int i = 0; i < effectList.Count; i++)
						{
							var effectDisplayCfg = effectList[i].EffectDisplayCfg;
							// An entry is added even when creation returns null, so each list
							// matches its config list in length and order.
							var fxInfo = QFxManager.Instance.CreateFxWithPool(effectDisplayCfg.EffectName, 1, false);
							if (fxInfo != null)
							{
								Transform fxTransform = fxInfo.fxObject.transform;
								// Effects start hidden; the per-animation entry keeps its delay
								// and duration for showing it later.
								fxTransform.gameObject.SetActive(false);
								Vector3 fxOffset = new Vector3(effectDisplayCfg._Offset[0], effectDisplayCfg._Offset[1], effectDisplayCfg._Offset[2]);
								Quaternion fxRotation = Quaternion.Euler(effectDisplayCfg._Rotation[0], effectDisplayCfg._Rotation[1], effectDisplayCfg._Rotation[2]);
								Transform boneTrans = actorBase.GetBoneTransform(effectDisplayCfg._HangPoint);
								// isbinding is 16, 0x10
								if ((effectDisplayCfg._Type & 0x10) != 0)
								{
									// Bound effects follow the hang-point bone with the offset and
									// rotation as local values; unbound effects are not parented
									// here.
									fxTransform.parent = boneTrans;
									fxTransform.localPosition = fxOffset;
									fxTransform.localRotation = fxRotation;
								}
							}
							animationEffectList.Add(new AnimationEffectStruct(
								fxInfo,
								effectList[i].DelayTime,
								effectList[i].ContinuTime
							));
						}
						// Indexer assignment, so a repeated key would replace the earlier list
						// rather than throw.
						actorBase.AllAnimFxDic[item.Key] = animationEffectList;
					}
				}

			}
		}

		/// <summary>
		/// Unlike the private overload, the effects are not recorded in AllFx or AllWeaponFx; the
		/// caller owns the returned transforms. It returns null when there is no actor or no effect
		/// entry.
		/// </summary>
		public List<Transform> CreateActorFx(ActorBase actorBase, AnimationCfg animConfig, AnimationFxStruct[] fxsStruct)
		{
			if (actorBase != null && fxsStruct != null && fxsStruct.Length > 0)
			{
				List<Transform> lstFx = new List<Transform> (fxsStruct.Length);
				QFxManager fxManager = QFxManager.Instance;
				for (int i = 0; i < fxsStruct.Length; i++)
				{
					AnimationFxStruct animationFxStruct = fxsStruct[i];
					string bonePath = animConfig.GetBonePath(animationFxStruct.BoneName);
					var boneTrans = actorBase.Instance.transform.Find(bonePath);
					var fxInfo = fxManager.CreateFxWithPool(animationFxStruct.Fx,
					                                                  1,
					                                                  boneTrans,
					                                                  new Vector3(animationFxStruct.Offset[0], animationFxStruct.Offset[1], animationFxStruct.Offset[2]),
					                                                  Quaternion.Euler(animationFxStruct.Rotation[0], animationFxStruct.Rotation[1], animationFxStruct.Rotation[2])
					                                                  );
					if (fxInfo != null && fxInfo.fxObject != null)
					{
						GameObject fx = fxInfo.fxObject;
						fx.name = animationFxStruct.Fx;
						if (Mathf.Abs(actorBase.Scale - 1) > 0.001f)
						{
							QFxManager.ScaleParticleRC(fxInfo, actorBase.Scale);
						}
						lstFx.Add (fx.transform);
					}
				}
				return lstFx;
			}
			return null;
		}

		/// <summary>
		/// Hands each live effect back to FxManager and then empties the chosen list, so a later
		/// create starts from an empty list.
		/// </summary>
		private void RemoveActorFx(ActorBase actorBase, bool isWeapon)
		{
			if (actorBase != null)
			{
				List<QFxManager.FxInfo> lstFx = isWeapon ? actorBase.AllWeaponFx : actorBase.AllFx;
				if (lstFx != null)
				{
					for (int i = 0; i < lstFx.Count; i++)
					{
						GameObject fxObject = lstFx[i].fxObject;
						if (fxObject != null)
						{
							QFxManager.Instance.ReleaseFx(lstFx[i]);
						}
					}
					lstFx.Clear();
				}
			}
		}
		
		/// <summary>
		/// A null pool does nothing. An object already in its list is ignored, so releasing twice
		/// does not add a duplicate. Faces and weapons are both parented under the hero pool
		/// transform.
		/// </summary>
		private void ReleaseComponent(string key, Dictionary<string, FreeObjInfo> poolFree, GameObject objInstance)
		{
			FreeObjInfo objInfo = null;
			if (poolFree != null && !poolFree.TryGetValue(key, out objInfo))
			{
				objInfo = new FreeObjInfo ();
				poolFree.Add(key, objInfo);
			}

			if (objInfo != null)
			{
				List<GameObject> listFree = objInfo.listFree;
				if (!listFree.Contains(objInstance))
				{
					objInfo.listFree.Add(objInstance);
					// keep the object in the pool instead of destroying it, to reuse it.
					float lifeTime = GameConfig.HeroLifeTime1;
					// Expiry depends on graphics quality: High uses HeroLifeTime3, Middle
					// HeroLifeTime2, and Low or any other level HeroLifeTime1.
					switch (QGfxManager.Instance.QualityLevel)
					{
					case QGfxManager.GfxLevel.High:
						lifeTime = GameConfig.HeroLifeTime3;
						break;
					case QGfxManager.GfxLevel.Middle:
						lifeTime = GameConfig.HeroLifeTime2;
						break;
					
					case QGfxManager.GfxLevel.Low:
						lifeTime = GameConfig.HeroLifeTime1;
						break;
					default:
						break;
					}
					// The expiry is stored at the same index as the object, which UpdatePool
					// compares with the real time.
					objInfo.listLifeTime.Add(Time.realtimeSinceStartup + lifeTime);
					objInstance.transform.parent = QSceneManager.transPoolHero;
				}
			}
		}

		/// <summary>
		/// For pooled actors only High quality uses HeroLifeTime2; every other level uses
		/// HeroLifeTime1. The instance is renamed to its pool key.
		/// </summary>
		private void ReleaseComponent(string key, Dictionary<string, FreeActorInfo> poolFree, ActorBase actorBase)
		{
			FreeActorInfo objInfo = null;
			if (poolFree != null && !poolFree.TryGetValue(key, out objInfo))
			{
				objInfo = new FreeActorInfo ();
				poolFree.Add(key, objInfo);
			}
			
			if (objInfo != null)
			{
				List<ActorBase> listFree = objInfo.listFree;
				if (!listFree.Contains(actorBase))
				{
					objInfo.listFree.Add(actorBase);
					// keep the actor in the pool instead of destroying it, to reuse it.
					float lifeTime = QGfxManager.Instance.QualityLevel == QGfxManager.GfxLevel.High ? GameConfig.HeroLifeTime2
					                                    : GameConfig.HeroLifeTime1;
					objInfo.listLifeTime.Add(Time.realtimeSinceStartup + lifeTime);
					if (actorBase.Instance != null)
					{
						actorBase.Instance.name = key;
						actorBase.Instance.transform.parent = QSceneManager.transPoolHero;
					}
				}
			}
		}

        /// <summary>
        /// Destroys body effect objects directly instead of returning them to the FxManager pool,
        /// and leaves the entries in AllFx.
        /// </summary>
        public void ClearAllFx(ActorBase actorBase)
        {
            if (actorBase != null)
            { 
                if (actorBase.AllFx != null)
                {
                    for (int i = 0; i < actorBase.AllFx.Count; i++)
                    {
                        if (actorBase.AllFx[i] != null)
                        {
                            UnityEngine.Object.Destroy(actorBase.AllFx[i].fxObject);
                        }
                    }
                }
            }
        }

		[ExportToLua]
		public void ReleaseActor(ActorBase actorBase, bool reuse = true)
		{
			// Order of release: shadow, face, both weapons, animation effects, then the body
			// instance. With reuse false every part is destroyed and its bundle unloaded, and the
			// ActorBase goes back to ObjectPool.
			if (actorBase != null)
			{
				if (actorBase.Shadow != null)
				{
					Object.Destroy(actorBase.Shadow.gameObject);
				}				
				if (actorBase.Face != null)
				{
					if (reuse && poolFreeFace != null)
					{
						// dont unload asset because faces are preloaded in loading.
						ReleaseComponent(actorBase.Face.name, poolFreeFace, actorBase.Face.gameObject);
					}
					else
					{
						GameObject.Destroy(actorBase.Face.gameObject);
						actorBase.Face = null;
					}
				}
				if (actorBase.Weapon1 != null)
				{
					if (reuse && actorBase.WeaponModel != null)
					{
						// Weapons are pooled under the WeaponModel names; RemoveActorFx runs for
						// each weapon, and the second call finds the list already empty.
						ReleaseComponent(actorBase.WeaponModel.LeftWeapon, poolFreeWeapon, actorBase.Weapon1.gameObject);
						RemoveActorFx(actorBase, true);
					}
					else
					{
						GameObject.Destroy(actorBase.Weapon1.gameObject);
						actorBase.Weapon1 = null;
						if (actorBase.WeaponModel != null)
						{
							QResourceManager.Instance.UnloadWithDeps(actorBase.WeaponModel.LeftWeapon, QAssetBundleType.Character, false);
						}
					}
				}
				if (actorBase.Weapon2 != null)
				{
					if (reuse && actorBase.WeaponModel != null)
					{
						ReleaseComponent(actorBase.WeaponModel.RightWeapon, poolFreeWeapon, actorBase.Weapon2.gameObject);
						RemoveActorFx(actorBase, true);
					}
					else
					{
						GameObject.Destroy(actorBase.Weapon2.gameObject);
						actorBase.Weapon2 = null;
						if (actorBase.WeaponModel != null)
						{
							QResourceManager.Instance.UnloadWithDeps(actorBase.WeaponModel.RightWeapon, QAssetBundleType.Character, false);
						}
					}
				}

				if (actorBase.AllAnimFxDic != null)
				{
					foreach (var item in actorBase.AllAnimFxDic)
					{
						List<AnimationEffectStruct> effectList = item.Value;
						if (effectList != null)
						{
							for (int i = 0; i < effectList.Count; i++)
							{
								QFxManager.Instance.ReleaseFx(effectList[i].fxInfo);
							}
						}
					}
					actorBase.AllAnimFxDic = null;
				}

				if (actorBase.Instance != null)
				{
					if (reuse && poolFreeActor != null)
					{
						ReleaseComponent(actorBase.AnimModelKeyString, poolFreeActor, actorBase);
					}
					else
					{
						Object.Destroy(actorBase.Instance);
						if (actorBase.AnimConfig != null)
						{
							// Unloads the same bundle the instance came from: heroes were loaded
							// by their variant name, which AnimModelKeyString is used for, other
							// actors by the animation model name.
							QResourceManager.Instance.UnloadWithDeps(actorBase.IsPlayerConfig ? actorBase.AnimModelKeyString : actorBase.AnimConfig.Model, QAssetBundleType.Character, false);
						}					
					}
				}
				// With reuse the ActorBase stays listed in poolFreeActor for GetFreeActorBase to
				// hand out again, so only the non-reuse path frees it.
				if (!reuse)
				{
					actorBase.Instance = null;
					ObjectPool<ActorBase>.Free(actorBase);
				}
			}
		}

		/// <summary>
		/// Each live object is destroyed and its bundle unloaded once per object, using the pool
		/// key as the bundle name, and then the whole dictionary is emptied.
		/// </summary>
		private void ClearPool(Dictionary<string, FreeObjInfo> poolFree)
		{
			if (poolFree == null)
				return;
			Dictionary<string, FreeObjInfo>.Enumerator itFree = poolFree.GetEnumerator ();
			while (itFree.MoveNext()) 
			{
				FreeObjInfo info = itFree.Current.Value;
				if (info != null)
				{
					List<GameObject> lstFree = info.listFree;
					if (lstFree != null)
					{
						for (int i = 0; i < lstFree.Count; i++)
						{
							if (lstFree[i] != null)
							{
								GameObject.Destroy(lstFree[i]);
								QResourceManager.Instance.UnloadWithDeps(itFree.Current.Key, QAssetBundleType.Character, false);
							}
						}
					}
				}
			}
			poolFree.Clear();
		}
		
		/// <summary>
		/// Same as the object version, except the bundle name follows the player-or-model rule used
		/// in ReleaseActor.
		/// </summary>
		private void ClearPool(Dictionary<string, FreeActorInfo> poolFree)
		{
			if (poolFree == null)
				return;
			Dictionary<string, FreeActorInfo>.Enumerator itFree = poolFree.GetEnumerator ();
			while (itFree.MoveNext()) 
			{
				FreeActorInfo info = itFree.Current.Value;
				if (info != null)
				{
					List<ActorBase> lstFree = info.listFree;
					if (lstFree != null)
					{
						for (int i = 0; i < lstFree.Count; i++)
						{
							if (lstFree[i] != null && lstFree[i].Instance != null)
							{
								GameObject.Destroy(lstFree[i].Instance);
								QResourceManager.Instance.UnloadWithDeps(
									lstFree[i].IsPlayerConfig ? lstFree[i].AnimModelKeyString : lstFree[i].AnimConfig.Model,
									QAssetBundleType.Character, false);
							}
						}
					}
				}
			}
			poolFree.Clear();
		}
		
		/// <summary>
		/// Called from FixedUpdate with no null check, so Init must have run first. Entries whose
		/// expiry time has passed are destroyed and their bundle unloaded.
		/// </summary>
		private void UpdatePool(Dictionary<string, FreeObjInfo> poolFree)
		{
			Dictionary<string, FreeObjInfo>.Enumerator itFree = poolFree.GetEnumerator ();
			while (itFree.MoveNext()) 
			{
				FreeObjInfo info = itFree.Current.Value;
				List<GameObject> listFree = info.listFree;
				List<float> listLifeTime = info.listLifeTime;
				for (int i = 0; i < listFree.Count; i++) 
				{
					if (Time.realtimeSinceStartup > listLifeTime[i])
					{
						GameObject.Destroy(listFree[i]);
						QResourceManager.Instance.UnloadWithDeps(itFree.Current.Key, QAssetBundleType.Character, false);
						listFree.RemoveAt(i);
						listLifeTime.RemoveAt(i);
					}
				}
			}
		}
		
		private void UpdatePool(Dictionary<string, FreeActorInfo> poolFree)
		{
			Dictionary<string, FreeActorInfo>.Enumerator itFree = poolFree.GetEnumerator ();
			while (itFree.MoveNext()) 
			{
				FreeActorInfo info = itFree.Current.Value;
				List<ActorBase> listFree = info.listFree;
				List<float> listLifeTime = info.listLifeTime;
				for (int i = 0; i < listFree.Count; i++) 
				{
					if (Time.realtimeSinceStartup > listLifeTime[i])
					{
						// An expired actor without an instance is only removed from the lists; it
						// is not returned to ObjectPool.
						if (listFree[i].Instance != null)
						{
							GameObject.Destroy(listFree[i].Instance);
							QResourceManager.Instance.UnloadWithDeps(listFree[i].IsPlayerConfig
							                                         ? listFree[i].AnimModelKeyString : listFree[i].AnimConfig.Model,
							                                         QAssetBundleType.Character, false);
							listFree[i].Instance = null;
							ObjectPool<ActorBase>.Free(listFree[i]);
						}
						listFree.RemoveAt(i);
						listLifeTime.RemoveAt(i);
					}
				}
			}
		}
		/// <summary>
		/// Needs an outside caller each step; pooled objects expire only through these calls.
		/// </summary>
		public void FixedUpdate()
		{
			UpdatePool(poolFreeActor);
			UpdatePool(poolFreeFace);
			UpdatePool(poolFreeWeapon);
		}

		[ExportToLua]
		public void AttachShadow(ActorBase actorBase)
		{
			// The template is loaded once and kept in shadowTempl for every later actor.
			if (shadowTempl == null)
			{
				shadowTempl = Resources.Load("Shadow");
			}

			if (actorBase != null && actorBase.Shadow == null)
			{
				if (actorBase.Instance != null)
				{
					Transform actorTransform = actorBase.Instance.transform;
					// A mount's shadow hangs on its "Root" bone when that bone exists, otherwise
					// on the instance itself.
					if (actorBase.ActorType == (int)QActorType.MOUNT)
					{
						Transform rootTrans = actorBase.GetBoneTransform("Root");
						if (rootTrans != null)
						{
							actorTransform = rootTrans;
						}
					}
					Transform shadow = ((GameObject)Object.Instantiate(shadowTempl)).transform;
					shadow.parent = actorTransform;
					// The height is Height*2*Scale; for example Height 1.2 and Scale 1.5 place the
					// shadow 3.6 up. Euler(90,0,0) turns the local forward axis to point down.
					shadow.localPosition = new Vector3(0, actorBase.AnimConfig.Height * 2 * actorBase.Scale, 0);
				
					shadow.localRotation = Quaternion.Euler(90, 0, 0);
					shadow.localScale = Vector3.one;
					
					Projector projecter = shadow.GetComponent<Projector>();
					if(projecter)
					{
						projecter.farClipPlane *= actorBase.Scale;
						// The projector size follows the actor, for example Shadow 0.8 and Scale
						// 1.5 give an orthographic size of 2.4; the far clip plane is multiplied
						// by Scale as well.
						projecter.orthoGraphicSize = actorBase.AnimConfig.Shadow * 2 * actorBase.Scale;
					}
					
					actorBase.Shadow = shadow;
				}
			}
		}

		public void SetupFace(ActorBase actorBase, FaceCfg faceCfg, int faceId)
		{
            // mount don't have face, just as MountBase.Instance.Animation don't have "idle"/"stand".
            if (actorBase.FaceParent == null)
            {
                QDebug.Log(DEBUG_LEVEL.DEBUGGER, "Actor "+actorBase.Instance.name+" don't have a face! But you're trying to use it.", DEBUG_CATEGORY.ACTOR);
                return;
            }
			string strFace = faceCfg.Face;
			if (faceCfg.Common == 0)
			{
				// Only Common == 0 adds a suffix from the profession id and costume index, for
				// example Face "f", Config.Id 2 and clothes 3 give "f_0203".
				strFace += string.Format("_{0:D2}{1:D2}", actorBase.Config.Id, (actorBase.ClothesModel != null ? actorBase.ClothesModel.Clothes : actorBase.ClothesIndex));
			}
			// release the current face back to the pool.
			if (actorBase.Face != null)
			{
				// The old face goes back to the pool before the new one is fetched, so asking for
				// the same name again can reuse that same object.
				ReleaseComponent(actorBase.Face.name, poolFreeFace, actorBase.Face.gameObject);
			}
			Transform objChild = GetFreeFace(strFace);
			if (objChild != null)
			{
				objChild.parent = actorBase.FaceParent;
				objChild.name = strFace;
				// The face takes the actor's layer so it renders with the body.
				objChild.ChangeLayerRecursively(actorBase.Instance.layer);
				actorBase.FaceId = faceId;
				actorBase.Face = objChild;
				objChild.LocalNormalize();
			}
		}

		public void ChangeOwnWeapon(ActorBase actorBase)
		{
			if (actorBase == null || actorBase.Instance == null)
			{
				return;
			}
			// A fashion weapon comes first, then the equipped WUQI item; when neither resolves
			// nothing changes.
			EquipmentCfg weaponConfig = GetFashsionWeaponEquipmentCfg(QYPlayerInfoData.Instance.PlayerInfo.fashion_weapon_id);
			if(weaponConfig == null)
			{
				ProtoBuf.EquipmentDto weaponGroup = QYEquipmentData.Instance.GetEquippedEquipmentByType(QEquipmentType.WUQI);
				weaponConfig = (weaponGroup != null) ? CfgManager.GetConfigById<EquipmentCfg>(weaponGroup.config_id) : null;
			}
			EquipmentModelStruct weaponModel = (weaponConfig != null) ? weaponConfig.ModelStruct : null;
			if (weaponModel != null)
				ChangeWeapon(actorBase, weaponModel);
		}

		private void ChangeWeapon(ActorBase actorBase, EquipmentModelStruct weaponModel)
		{
			// if actor is destroyed or weapon not change, just keep current state, don't instantiate new weapon.
			if (actorBase == null || actorBase.Instance == null || (weaponModel != null && actorBase.WeaponModel == weaponModel))
			{
				return;
			}

			// A null model means no specific weapon; player types then fall back to their
			// profession's InitWeapon.
			if (weaponModel == null)
			{
				if (actorBase.ActorType == (int)QActorType.PLAYER || actorBase.ActorType == (int)QActorType.OTHERPLAYER)
				{
					// The cast assumes player-type actors carry a ProfessionCfg, as CreateHeroAux
					// sets up.
					ProfessionCfg professionCfg = (ProfessionCfg)actorBase.Config;
					EquipmentCfg weaponConfig = CfgManager.GetConfigById<EquipmentCfg>(professionCfg.InitWeapon);
					if (weaponConfig != null)
					{
						weaponModel = weaponConfig.ModelStruct;
					}
				}
			}

			// neither weaponModel nor initWeapon, return for init actaor is also weaponless.
			if (weaponModel == null)
			{
				return;
			}

			// if weapon exists, release it first.
			if (actorBase.WeaponModel != null)
			{
				// Old weapons are pooled under their object names, which were set to their asset
				// names below, so GetFreeWeapon finds them again under the same key.
				if (actorBase.Weapon1 != null)
				{
					ReleaseComponent(actorBase.Weapon1.name, poolFreeWeapon, actorBase.Weapon1.gameObject);
					actorBase.Weapon1 = null;
				}
				if (actorBase.Weapon2 != null)
				{
					ReleaseComponent(actorBase.Weapon2.name, poolFreeWeapon, actorBase.Weapon2.gameObject);
					actorBase.Weapon2 = null;
				}
				RemoveActorFx(actorBase, true);
			}
			
			if (!string.IsNullOrEmpty(weaponModel.LeftWeapon))
			{
				Transform weapon = GetFreeWeapon(weaponModel.LeftWeapon);
				if (weapon == null)
				{
					// On a pool miss the bundle is loaded without its dependencies and the weapon
					// put on the player layer.
					var obj = QResourceManager.Instance.LoadMainAssetBundle(weaponModel.LeftWeapon, QAssetBundleType.Character);
					obj.transform.ChangeLayer(GameConfig.LAYER_Player);
					weapon = obj.transform;
				}
				weapon.name = weaponModel.LeftWeapon;
				AttachWeapon(actorBase, weapon, true);
			}
			
			if (!string.IsNullOrEmpty(weaponModel.RightWeapon))
			{
				Transform weapon = GetFreeWeapon(weaponModel.RightWeapon);
				if (weapon == null)
				{
					var obj = QResourceManager.Instance.LoadMainAssetBundle(weaponModel.RightWeapon, QAssetBundleType.Character);
					obj.transform.ChangeLayer(GameConfig.LAYER_Player);
					weapon = obj.transform;
				}
				weapon.name = weaponModel.RightWeapon;
				AttachWeapon(actorBase, weapon, false);
			}

			// create effect on weapon bone.
			if (weaponModel.Fx != null)
			{
				// Weapon effects go to AllWeaponFx, so the next weapon change releases them.
				CreateActorFx(actorBase, actorBase.AnimConfig, weaponModel.Fx, true);
			}

			// Stored last so the check at the top skips reapplying the same model.
			actorBase.WeaponModel = weaponModel;
		}

		private void AttachWeapon(ActorBase actorBase, Transform weapon, bool isLeft)
		{
			string weaponKey = isLeft ? "LeftWeapon" : "RightWeapon";
			// The bone is looked up by the key "LeftWeapon" or "RightWeapon"; if Find returns null
			// the weapon is parented to null, which puts it at the scene root.
			string bonePath = actorBase.AnimConfig.GetBonePath(weaponKey);
			var boneTrans = actorBase.Instance.transform.Find(bonePath);
			weapon.parent = boneTrans;
			weapon.LocalNormalize();
			if (isLeft)
			{
				actorBase.Weapon1 = weapon;
			}
			else
			{
				actorBase.Weapon2 = weapon;
			}
		}

		public void ResetMount(ActorBase actorBase)
		{
			// Only heroes whose controller holds a mount with a live instance are affected; other
			// actors are left unchanged.
			if (actorBase != null && actorBase.Instance != null && actorBase.IsPlayerConfig)
			{
				QActorController controller = actorBase.actorController;
				if(controller != null  && controller.mountBase != null && controller.mountBase.Instance != null)//控制器里保存坐骑，特效专用坐骑除外
				{
					ActorBase mountBase = controller.mountBase;
					MountCfg mountCfg = (MountCfg)mountBase.Config;
					
					Transform actorTransform = controller.actorBase.Instance.transform;
					int heroId = actorBase.Config.Id;
					// The hero's profession Id selects its mount point; a missing entry makes the
					// dictionary indexer throw.
					var mountBoneTransform = mountBase.Instance.transform.Find(mountBase.AnimConfig.GetBonePath(mountCfg.MountPointDic[heroId].boneName));
					actorTransform.parent = mountBoneTransform;
					actorTransform.LocalNormalize();
					actorTransform.localPosition = mountCfg.MountPointDic[heroId].postion;
					actorTransform.localRotation = Quaternion.Euler(mountCfg.MountPointDic[heroId].rotation);
					// Position, rotation and scale are set after LocalNormalize, so the mount
					// point fully defines the hero's local transform on the bone.
					actorTransform.localScale	 = mountCfg.MountPointDic[heroId].scale;
					controller.mountBase = mountBase;
					// The controller re-enters Idle with the second argument set to true after the
					// move.
					controller.EnterState(FSMState.Idle, true);
				}
			}
		}

        /// <summary>
        /// Parallel lists: index i holds a free actor and its expiry time. New entries go on the
        /// end and reuse takes from the front, so the oldest is handed out first.
        /// </summary>
        private class FreeActorInfo
        {
			public readonly List<ActorBase> listFree;
			public readonly List<float> listLifeTime;
			public FreeActorInfo()
			{
				listFree = new List<ActorBase>();
				listLifeTime = new List<float>();
			}
        }

        /// <summary>
        /// Same layout as FreeActorInfo, but it holds plain GameObjects for faces and weapons.
        /// </summary>
        private class FreeObjInfo
        {
			public readonly List<GameObject> listFree;
			public readonly List<float> listLifeTime;
			public FreeObjInfo()
			{
				listFree = new List<GameObject>();
				listLifeTime = new List<float>();
			}
        }
	}
}
