using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the game's scene, runs the engine's loop and plays one quest as a player
/// would, printing what the player sees.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var scene = new GameScene();
        QuestManager quest = scene.quest;
        Engine.Run(5.5f);
        Show("Quest " + quest.getQuestID() + ": " + quest.infoBox.GetComponentInChildren<Text>().text);
        foreach (GameObject icon in quest.animals)
            if (icon.activeSelf) Show("Target " + icon.name + " x " + icon.GetComponentInChildren<Text>().text);

        quest.StartOk();
        Engine.Run(1);
        GameScene.Touch(scene.hero, scene.successPoint);
        Engine.Run(1);
        Show("Target " + quest.animals[0].name + " x " + quest.animals[0].GetComponentInChildren<Text>().text);
        Engine.Run(8);
        Show("Success box shown: " + quest.successBox.gameObject.activeSelf);
        Show("TotalScore: " + PlayerPrefs.GetInt("TotalScore"));
        Show("Next quest saved: " + PlayerPrefs.GetInt("Quest"));
    }

    static void Show(string line) => System.Console.WriteLine("> " + line);
}
