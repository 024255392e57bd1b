/*
 * Runs timed visual effects for an owner that is either a QActorController or a
 * QAuxiliaryEquipment, picked by which constructor ran. AddFxEvent queues an event with a
 * countdown to showing and a countdown to removal. UpdateFxEvent, called with the elapsed time,
 * spawns the effect once its delay passes and destroys it when its lifetime ends. The event list
 * is created lazily and set back to null by ClearAllEvent, so every method checks it for null
 * first.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
	public class QActorFxAssistant
	{
		/// <summary>
		/// FxEventParam is a class, so decrementing delay and disappear through a local variable
		/// changes the queued entry itself.
		/// </summary>
		class FxEventParam
		{
			public string tag;
			public int effectDisplayConfigID;
			public float delay;
			public float disappear;

			/// <summary>
			/// Null until the effect is shown; a non-null list marks the event as already spawned,
			/// which keeps UpdateFxEvent from showing it twice.
			/// </summary>
			public List<Transform> instList;
		}

		List<FxEventParam> _fxEvents = null;
		QActorController _actor = null;
		QAuxiliaryEquipment _aux = null;

		public QActorFxAssistant(QActorController ac)
		{
			_fxEvents = null;

			_actor = ac;
		}

		public QActorFxAssistant(QAuxiliaryEquipment aux)
		{
			_fxEvents = null;

			_aux = aux;
		}

		/// ctor提供两种重载，需要判断方便内部调用
		bool IsActor()
		{
			return null != _actor;
		}
		bool IsAux()
		{
			return null != _aux;
		}

		Transform GetBoneTransform(string bonePath)
		{
			if (IsActor())
				return _actor.GetBoneTransform(bonePath);
			if (IsAux())
				return _aux.GetBoneTransform(bonePath);
			return null;
		}

		/// 根节点的parent不一样--我已经统一了
		/// 
		/// actor的root和equipment的root不同
		/// actor的root在核心骨骼之上，负责放置模型；
		/// equipment的root直接指向模型的GameObject
		Transform GetRootTransform()
		{
			if (IsActor())
				return _actor.transRoot;
			if (IsAux())
				return _aux.GetRootTransform();
			return null;
		}

		public void UpdateFxEvent(float deltaTime)
		{
			if (null == _fxEvents)
				return;

			for(int i=0;i<_fxEvents.Count;++i)
			{
				FxEventParam item = _fxEvents[i];
				item.delay -= deltaTime;
				item.disappear -= deltaTime;
				// The removal check comes first, so an event whose delay and lifetime both run out
				// in the same update is removed without being shown. Example: AddFxEvent(t, id,
				// 0.5, 2) shows after about 0.5 seconds and is removed after about 2.5.
				if (item.disappear < 0.0f)
				{
					if(null != item.instList)
						HandleStopFX(ref item);
					// Stepping i back after RemoveAt makes the loop visit the element that shifted
					// into this slot.
					_fxEvents.RemoveAt(i);
					--i;

				}else if(item.delay < 0.0f)
				{
					if(null == item.instList)
						HandleShowFX(ref item);
				}
			}
		}

		public void ClearEvents(string tag)
		{
			if (null == _fxEvents)
				return;
			for (int i = 0; i < _fxEvents.Count; ++i)
			{
				FxEventParam item = _fxEvents[i];
				// A null or empty tag matches every event.
				if (string.IsNullOrEmpty(tag) || (tag == item.tag))
				{
					if (null != item.instList)
						HandleStopFX(ref item);
					_fxEvents.RemoveAt(i);
					--i;
				}
				
			}
		}

		public void ClearAllEvent()
		{
			if (null == _fxEvents)
				return;
			for (int i = 0; i < _fxEvents.Count; ++i)
			{
				FxEventParam item = _fxEvents[i];
				if (null != item.instList)
					HandleStopFX(ref item);
				
			}
			_fxEvents.Clear();
			_fxEvents = null;
		}


		public void AddFxEvent(string tag, int effectDisplayConfigID, float delay, float lifeTime)
		{
			// disappear counts from the same moment as delay, so lifeTime is measured from when
			// the effect appears.
			FxEventParam newItem = new FxEventParam
			{
				tag = tag,
				effectDisplayConfigID = effectDisplayConfigID,
				delay = delay,
				disappear = delay + lifeTime
			};
			if( null == _fxEvents)
				_fxEvents = new List<FxEventParam>();
			_fxEvents.Add(newItem);
		}


		void HandleShowFX(ref FxEventParam evt)
		{
			if(null == evt.instList)
			{
				evt.instList = new List<Transform>();
				EffectDisplayCfg cfg = CfgManager.GetConfigById<EffectDisplayCfg>(evt.effectDisplayConfigID, false);
				QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx(cfg.EffectName, 1, false, 0f);//只播一次
				if(null != fxInfo && null != fxInfo.fxObject)
				{
					Transform xfm = fxInfo.fxObject.transform;
					Transform hangPoint = null;
					Vector3 offset = new Vector3(cfg._Offset[0], cfg._Offset[1], cfg._Offset[2]);
					Quaternion rot = Quaternion.Euler(cfg._Rotation[0], cfg._Rotation[1], cfg._Rotation[2]);

					// The 4 bit of _Type asks for a bone hang point; without it hangPoint stays
					// null.
					if((cfg._Type & 4) != 0)
					{
						hangPoint = GetBoneTransform(cfg._HangPoint);
					}

					// With the 16 bit the effect is parented to the hang point with a local offset
					// and rotation and recorded in instList. Otherwise it is placed beside the
					// owner's root in world space, at the offset transformed by the hang point
					// when one was found.
					if((cfg._Type & 16)!= 0)
					{
						xfm.parent = hangPoint;
						xfm.localPosition = offset;
						xfm.localRotation = rot;
						evt.instList.Add(xfm);
					}else
					{
						Transform root = GetRootTransform();
						xfm.parent = (null == root) ? null : root.parent;
						if (null != hangPoint)
							xfm.position = hangPoint.TransformPoint(offset);
						xfm.rotation = rot;
					}
					
				}
			}
		}

		void HandleStopFX(ref FxEventParam evt)
		{
			if(null != evt.instList)
			{
				for(int i=0;i<evt.instList.Count;++i)
				{
					Transform item = evt.instList[i];
					if(null != item)
					{
						GameObject.Destroy(item.gameObject);//销毁
					}
				}
				evt.instList.Clear();
				evt.instList = null;
			}

		}
	}
}
