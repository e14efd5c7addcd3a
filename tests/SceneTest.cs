using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the example's scene afresh; the engine and the game's counters are static.
/// </summary>
public abstract class SceneTest
{
    protected readonly GameScene scene;
    protected readonly QuestManager quest;
    protected readonly Tranformation forms;

    protected SceneTest()
    {
        QuestManager.skip_count = waterscript.skip_count = trigger.racecount = QuestManager.FireCount = 0;
        scene = new GameScene();
        quest = scene.quest;
        forms = scene.forms;
    }

    // The saved quest starts, its cut scene and info box pass, and the player presses OK.
    protected void Play(int questId = 0)
    {
        PlayerPrefs.SetInt("Quest", questId);
        Engine.Run(5.5f);
        quest.StartOk();
        Engine.Frame();
    }

    protected static bool On(Component c) => c.gameObject.activeSelf;
    protected static string TextOf(Component c) => c.GetComponentInChildren<Text>().text;
    protected static Animator Model(GameObject form) => form.GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>();
    protected int Amount => quest.getTargetsAmount()[0];
}
