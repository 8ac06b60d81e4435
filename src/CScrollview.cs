using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controller della Scrollview di una storia. Passa al ControllerSwipe dello stesso oggetto i passi
/// della storia: le frame dei container del livello principale (il primo), una per passo;
/// un container senza animazione e' un solo passo, quello della sua prima frame.
/// </summary>
public class CScrollview : BaseController {

	public void SetInfo(Story story) {
		ControllerSwipe swipe = GetComponent<ControllerSwipe>();
		swipe.mainLevel = story.Levels[0];

		List<Frame> steps = new List<Frame>();
		foreach (FrameContainer c in swipe.mainLevel.Containers) {
			TypeAnimation animation;
			BaseBuilder.TryParseEnum<TypeAnimation>(c.Animation, false, out animation);
			if (animation == TypeAnimation.None)
				steps.Add(c.Frames[0]);
			else
				steps.AddRange(c.Frames);
		}

		swipe.titles = new string[steps.Count];
		swipe.descriptions = new string[steps.Count];
		swipe.sleep = new float[steps.Count];
		swipe.overlayers = new Texture2D[steps.Count];
		swipe.sounds = new AudioClip[steps.Count];
		for (int i = 0; i < steps.Count; i++) {
			Frame f = steps[i];
			swipe.titles[i] = f.Title;
			swipe.descriptions[i] = f.Description;
			swipe.sleep[i] = f.Sleep;
			swipe.overlayers[i] = f.Overlay != null ? f.Overlay.Texture : null;
			swipe.sounds[i] = f.Sound != null ? f.Sound.Clip : null;
		}
	}
}
