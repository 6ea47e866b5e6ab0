using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // The tween paths that the lessons use: a move reaches its end and calls back once; a killed tween stops.
    public class EngineTests
    {
        [Fact]
        public void DOTweenMoveCompletesOnceAndKillStops()
        {
            World.Reset();
            var box = new GameObject("box").transform;
            int completed = 0;
            box.DOMove(new Vector3(2, 0, 0), 1f).OnComplete(() => completed++);
            Host.RunSeconds(0.5f);
            Assert.InRange(box.position.x, 1.2f, 1.8f);
            Host.RunSeconds(1f);
            Assert.Equal(new Vector3(2, 0, 0), box.position);
            Assert.Equal(1, completed);

            Tween t = box.DOScale(new Vector3(3, 3, 3), 1f).OnComplete(() => completed++);
            Host.RunSeconds(0.3f);
            t.Kill();
            var stopped = box.localScale;
            Host.RunSeconds(1f);
            Assert.Equal(stopped, box.localScale);
            Assert.True(stopped.x > 1f && stopped.x < 3f);
            Assert.Equal(1, completed);
        }
    
        class Receiver : MonoBehaviour
        {
            public readonly List<string> Calls = new List<string>();
            void Done(string value) { Calls.Add(value); }
        }

        [Fact]
        public void ITweenMoveCallsOnCompleteByNameOnceAndStopStops()
        {
            World.Reset();
            var cube = new GameObject("cube");
            var receiver = new GameObject("receiver").AddComponent<Receiver>();
            iTween.MoveTo(cube, iTween.Hash("position", new Vector3(0, 3, 0), "time", 1f, "easeType", iTween.EaseType.linear,
                "oncomplete", "Done", "oncompletetarget", receiver.gameObject, "oncompleteparams", "end"));
            Host.RunSeconds(0.5f);
            Assert.InRange(cube.transform.position.y, 1.3f, 1.7f);
            Host.RunSeconds(1f);
            Assert.Equal(new Vector3(0, 3, 0), cube.transform.position);
            Assert.Equal(new[] { "end" }, receiver.Calls);
            Assert.Equal(0, iTween.Count());

            iTween.ScaleTo(cube, new Vector3(2, 2, 2), 1f);
            Host.RunSeconds(0.3f);
            Assert.Equal(1, iTween.Count());
            iTween.Stop();
            var stopped = cube.transform.localScale;
            Host.RunSeconds(1f);
            Assert.Equal(stopped, cube.transform.localScale);
            Assert.True(stopped.x > 1f && stopped.x < 2f);
            Assert.Equal(0, iTween.Count());
        }
    }
}
