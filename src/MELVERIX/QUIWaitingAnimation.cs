/*
 * Builds a ring of MaxNum line sprites and animates it as a spinner: Start takes the child named
 * Line as the template, Init clones it into each slot, and every 0.1 s Rotate moves the template
 * onto the next slot and replays a fade from full alpha down to OriAlpha on that slot's clone.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace MELVERIX
{
    public class QUIWaitingAnimation : MonoBehaviour {
    	private const float AngleZeroPI = Mathf.PI / 2;
    	[SerializeField] public Transform PrefabLine;
    	[SerializeField] public int MaxNum = 12;
    	private int index = 0;
    	[SerializeField] public float R = 8f;
    	[NonSerialized] public List<Transform> LineList = new List<Transform>();
    	[SerializeField] public float OriAlpha = 0.3f;
    	[SerializeField] public float AlphaDuration = 0.6f;
    	
        // Use this for initialization
        void Start () {
    		PrefabLine = transform.Find("Line");
    		Init();
    		InvokeRepeating("Rotate",0,0.1f);
    	}

    	private void Init()
    	{
    		for (int i = 0;i<MaxNum;i++)
    		{
    			// Slots start at the top (angle π/2) and step clockwise on a circle of radius R
    			// centred 10 units below this object: with MaxNum 12 and R 8, slot 3 sits at (8,
    			// -10) turned -90°.
    			float angle = AngleZeroPI - i * 2 * Mathf.PI / MaxNum;
    			float X = R * Mathf.Cos(angle);
    			float Y = -10 + R * Mathf.Sin(angle);
    			Transform line = (Instantiate(PrefabLine.gameObject) as GameObject).transform;
    			line.gameObject.SetActive(true);
    			line.name = "Line_" + i;
    			line.parent = transform;
    			line.localScale = Vector3.one;
    			line.position = Vector3.zero;
    			line.localPosition = new Vector3(X,Y,0);
    			line.localRotation = Quaternion.Euler(new Vector3(0,0,- 360f * i / MaxNum));
    			UISprite sprite = line.GetComponent<UISprite>();
    			sprite.alpha = OriAlpha;
    			LineList.Add(line);
    		}
    	}

    	void Rotate()
    	{
    		float angle = AngleZeroPI - index * 2 * Mathf.PI / MaxNum;
    		float X = R * Mathf.Cos(angle);
    		float Y = -10 + R * Mathf.Sin(angle);
    		PrefabLine.localPosition = new Vector3(X,Y,0);
    		PrefabLine.localRotation = Quaternion.Euler(new Vector3(0,0,-360f * index / MaxNum));

    		// Each clone needs a TweenAlpha component.
    		TweenAlpha twAlhpa = LineList[index].GetComponent<TweenAlpha>();
    		twAlhpa.duration = AlphaDuration;
    		twAlhpa.ResetToBeginning();
    		twAlhpa.from = 1;
    		twAlhpa.to = OriAlpha;
    		twAlhpa.PlayForward();

    		// Advances and wraps the slot, so 11 returns to 0 with MaxNum 12.
    		index = ++ index % MaxNum;
    	}
    }
}
