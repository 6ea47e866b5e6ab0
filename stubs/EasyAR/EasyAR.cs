// Stand-in for the EasyAR SDK (a camera tracking device): image targets and their events. The host "shows" a
// target by name, as the camera would when it recognises that picture.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EasyAR
{
    public class TargetAbstractBehaviour : MonoBehaviour
    {
        public event Action<TargetAbstractBehaviour> TargetFound;
        public event Action<TargetAbstractBehaviour> TargetLost;
        internal void RaiseFound() { TargetFound?.Invoke(this); }
        internal void RaiseLost() { TargetLost?.Invoke(this); }
    }

    public class ImageTrackerBaseBehaviour : MonoBehaviour { }

    public class ImageTargetBaseBehaviour : TargetAbstractBehaviour
    {
        internal static readonly List<ImageTargetBaseBehaviour> s_Targets = new List<ImageTargetBaseBehaviour>();
        public string Name { get; set; }
        public event Action<ImageTargetBaseBehaviour, ImageTrackerBaseBehaviour, bool> TargetLoad;
        public event Action<ImageTargetBaseBehaviour, ImageTrackerBaseBehaviour, bool> TargetUnload;

        protected virtual void Awake() { }
        // The target is loaded into the tracker when it starts.
        protected virtual void Start()
        {
            s_Targets.Add(this);
            TargetLoad?.Invoke(this, null, true);
        }
        protected virtual void OnDestroy()
        {
            if (s_Targets.Remove(this)) TargetUnload?.Invoke(this, null, true);
        }

        // The host's camera sees the picture of that name: every loaded target of that name reports it found.
        public static bool Show(string name)
        {
            var found = s_Targets.Where(t => t && t.Name == name && t.isActiveAndEnabled).ToArray();
            foreach (var t in found) t.RaiseFound();
            return found.Length > 0;
        }
        public static void Hide(string name)
        {
            foreach (var t in s_Targets.Where(t => t && t.Name == name).ToArray()) t.RaiseLost();
        }
    }

    public class ImageTargetBehaviour : ImageTargetBaseBehaviour { }
}
