// The start's scene 4: Loading. The progress bar to the scene asked for, under one random fact.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Loading()
    {
        Build.MainCamera();
        var loader = Build.Script<LevelLoader>("LevelLoader");
        loader.slider = Build.Obj("loadingBar", typeof(Slider)).GetComponent<Slider>();
        var fader = Build.Obj("fader", typeof(Image));
        fader.SetActive(false);
        loader.fader = fader;

        var facts = Build.Script<LSManager>("LSManager");
        facts.facts = new Image[5];
        for (int i = 0; i < facts.facts.Length; i++)
        {
            var fact = Build.Obj("fact" + i, typeof(Image));
            fact.SetActive(false);
            facts.facts[i] = fact.GetComponent<Image>();
        }
        // ranImage starts as the first fact, so the slot is already filled and gets no
        // placeholder.
        facts.ranImage = facts.facts[0];
        // Runs last, so that only the slots still empty after the wiring above, on these and any
        // surviving objects, get blank placeholders.
        Build.Placeholders();
    }
}
