// Stand-in for the GestureRecognizer package: GestureBehaviour records the stroke drawn with the
// mouse button or one touch and, on release, compares it with the library's active gestures
// (resampled, scaled and centred points). Written from the game's calls; not the package's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GestureRecognizer
{
    public class Gesture
    {
        public string Name;
        public List<Vector2> Points = new List<Vector2>();
        internal List<Vector2> normalized;
    }

    public class Result
    {
        public string Name;
        public float Score;
    }

    public class GestureLibrary
    {
        const int SampleCount = 64;

        public List<Gesture> Gestures = new List<Gesture>();

        /// <summary>The gestures a stroke is compared with; a name may stand here more than once.</summary>
        public List<Gesture> ActiveGestures1 = new List<Gesture>();

        /// <summary>Reads the templates: a JSON array of {"name": ..., "points": [[x, y], ...]}.</summary>
        public GestureLibrary(string path)
        {
            using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path));
            foreach (JsonElement g in doc.RootElement.EnumerateArray())
                Gestures.Add(new Gesture
                {
                    Name = g.GetProperty("name").GetString(),
                    Points = g.GetProperty("points").EnumerateArray().Select(p => new Vector2(p[0].GetSingle(), p[1].GetSingle())).ToList(),
                });
            ActiveGestures1.AddRange(Gestures);
            ResampleGestures();
        }

        public void AddGesture(string name)
        {
            Gesture g = Gestures.FirstOrDefault(x => x.Name == name);
            if (g != null) ActiveGestures1.Add(g);
        }

        public void RemoveGesture(string name)
        {
            int index = ActiveGestures1.FindIndex(x => x.Name == name);
            if (index >= 0) ActiveGestures1.RemoveAt(index);
        }

        public void ResampleGestures()
        {
            foreach (Gesture g in Gestures) g.normalized = Normalize(g.Points);
        }

        /// <summary>The best active gesture; score 1 for the same shape, falling to 0.</summary>
        public Result Recognize(Gesture stroke)
        {
            List<Vector2> points = Normalize(stroke.Points);
            Result best = null;
            if (points == null) return null;
            foreach (Gesture g in ActiveGestures1.Distinct())
            {
                if (g.normalized == null) continue;
                float d = 0;
                for (int k = 0; k < SampleCount; k++) d += Vector2.Distance(points[k], g.normalized[k]);
                float score = Math.Max(0f, 1f - d / SampleCount / 0.5f);
                if (best == null || score > best.Score) best = new Result { Name = g.Name, Score = score };
            }
            return best;
        }

        static List<Vector2> Normalize(List<Vector2> points)
        {
            float length = 0;
            for (int k = 1; k < points.Count; k++) length += Vector2.Distance(points[k - 1], points[k]);
            if (points.Count < 2 || length <= 0f) return null;
            float step = length / (SampleCount - 1), gone = 0;
            List<Vector2> src = new List<Vector2>(points), result = new List<Vector2> { src[0] };
            for (int k = 1; k < src.Count && result.Count < SampleCount; k++)
            {
                float d = Vector2.Distance(src[k - 1], src[k]);
                if (gone + d >= step && d > 0f)
                {
                    Vector2 q = src[k - 1] + (src[k] - src[k - 1]) * ((step - gone) / d);
                    result.Add(q);
                    src.Insert(k, q);
                    gone = 0;
                }
                else gone += d;
            }
            while (result.Count < SampleCount) result.Add(src[src.Count - 1]);
            float minX = result.Min(p => p.x), maxX = result.Max(p => p.x), minY = result.Min(p => p.y), maxY = result.Max(p => p.y);
            float size = Math.Max(maxX - minX, maxY - minY);
            Vector2 centre = new Vector2(result.Average(p => p.x), result.Average(p => p.y));
            return result.Select(p => (p - centre) / size).ToList();
        }
    }

    public class GestureBehaviour : MonoBehaviour
    {
        public delegate void GestureEvent(Gesture g, Result r);

        public static event GestureEvent OnGestureRecognition;

        public GestureLibrary library;

        readonly List<Vector2> stroke = new List<Vector2>();

        void Update()
        {
            bool touching = Input.touchCount == 1 && Input.GetTouch(0).phase != TouchPhase.Ended && Input.GetTouch(0).phase != TouchPhase.Canceled;
            if (Input.GetMouseButton(0)) stroke.Add(Input.mousePosition);
            else if (touching) stroke.Add(Input.GetTouch(0).position);
            else if (stroke.Count > 0)
            {
                if (Input.touchCount == 1) stroke.Add(Input.GetTouch(0).position);
                Gesture drawn = new Gesture { Name = "stroke", Points = new List<Vector2>(stroke) };
                stroke.Clear();
                Result result = library.Recognize(drawn);
                if (result != null) OnGestureRecognition?.Invoke(drawn, result);
            }
        }
    }
}
