/*
 * Keeps each guide step's Target and hierarchy Path in sync on every physics step. A step with a
 * Target but no Path gets its path built by walking up the parents, and a step with a Path but no
 * Target is resolved with GameObject.Find.
 */
using UnityEngine;
using System;

namespace MELVERIX
{
    public class QGuideStepEditor : MonoBehaviour
    {
        [Serializable]
        public class QGuideStep
        {
            public string Name;
            public string Path;
            public Transform Target;
			
			/// <summary>
			/// Recursively prefixes ancestor names: for Button under Panel under Canvas, Path
			/// becomes Canvas/Panel/Button. Only the first call starts from the child's name, since
			/// Path is non-empty afterwards.
			/// </summary>
			public void TranversParent(Transform child)
            {
                if (string.IsNullOrEmpty(Path))
                {
                    Path = child.name;
                }
                Transform trans = child.parent;
                if (trans!=null)
                {
                    Path = trans.name + "/" + Path;
                    TranversParent(trans);
                }
            }
        }
        public QGuideStep[] Steps;
		
        // Use this for initialization
        void Start()
        {
        }
		
        void FixedUpdate()
        {
            if (Steps != null && Steps.Length > 0)
            {
                int step_num=Steps.Length;
                for(int i=0;i< step_num;++i)
                {
                    QGuideStep step = Steps[i];
                    if (step.Target!=null && string.IsNullOrEmpty(step.Path))
                    {
                        step.TranversParent(step.Target);
                    }
                    // Find returns null while the object is absent, so the lookup repeats on each
                    // step until the object appears.
                    if (step.Target == null && !string.IsNullOrEmpty(step.Path))
                    {
                        GameObject obj=GameObject.Find(step.Path);
                        if (obj!=null)
                        {
                            step.Target = obj.transform;
                        }
                    }
                }
            }
        }
    }
}
