using UnityEngine;
using System.Collections.Generic;

namespace ca.NorsaVik.CoverFlow
{
	/// <summary>
	/// The covers in a row, the first one centred. Flow(delta) moves them, Flow() snaps to the nearest,
	/// Inertia(delta) carries on, slowing down, and then snaps.
	/// </summary>
	public class FlowView : Singleton<FlowView>
	{
		public float Spacing = 300f;	// distance between two covers
		public float Damping = 0.9f;	// share of the inertia kept each frame
		public float Snap = 0.3f;		// share of the way to the nearest cover made each frame

		private List<Transform> views = new List<Transform>();
		private float offset;			// x of the first cover
		private float inertia;
		private bool snapping;

		void Awake()
		{
			// a scene loaded again brings a new instance
			instance = this;
		}

		public void AddView(GameObject view)
		{
			views.Add(view.transform);
			Layout();
		}

		public void Flow(float delta)
		{
			inertia = 0f;
			snapping = false;
			offset += delta;
			Layout();
		}

		public void Flow()
		{
			inertia = 0f;
			snapping = true;
		}

		public void Inertia(float delta)
		{
			inertia = delta;
			snapping = false;
		}

		void Update()
		{
			if (inertia != 0f)
			{
				offset += inertia;
				inertia *= Damping;
				if (Mathf.Abs(inertia) < 0.5f)
					Flow();
				Layout();
			}
			else if (snapping)
			{
				int nearest = Mathf.RoundToInt(-offset / Spacing);
				if (nearest < 0) nearest = 0;
				if (nearest > views.Count - 1) nearest = views.Count - 1;
				float target = -nearest * Spacing;

				offset += (target - offset) * Snap;
				if (Mathf.Abs(target - offset) < 1f)
				{
					offset = target;
					snapping = false;
				}
				Layout();
			}
		}

		private void Layout()
		{
			for (int i = 0; i < views.Count; i++)
			{
				Vector3 pos = views[i].localPosition;
				views[i].localPosition = new Vector3(offset + i * Spacing, pos.y, pos.z);
			}
		}
	}
}
