using UnityEngine;

/// <summary>
/// Quests 0 to 15: what each asks of the player, and the targets that it counts.
/// </summary>
public class Quests : MonoBehaviour
{
    string[] statements =
    {
        "Walk to the marked place.",
        "Reach the marked place before the time runs out.",
        "Fight your way to the marked place.",
        "Drive the car to the marked place.",
        "Put out the three fires.",
        "Get across to the marked place.",
        "Fill the cylinder with water.",
        "Find the marked place.",
        "Reach the marked place in time.",
        "Find your way to the marked place.",
        "Roam the city freely.",
        "Open the door.",
        "Bring the pillow home.",
        "Win the race.",
        "Reach the checkpoint.",
        "Park the car.",
    };
    string[] questTarget = { "Hero1" };
    int[] questTargetAmount = { 1 };
    int questId;

    /// <summary>
    /// False for an id with no quest.
    /// </summary>
    public bool setQuest(int id)
    {
        if (id < 0 || id >= statements.Length)
        {
            return false;
        }
        questId = id;
        return true;
    }

    public string getStatement()
    {
        return statements[questId];
    }

    public string[] getQuestTarget()
    {
        return questTarget;
    }

    /// <summary>
    /// A fresh copy each call: QuestManager counts it down, and a restarted quest starts full.
    /// </summary>
    public int[] getQuestTargetAmount()
    {
        return (int[])questTargetAmount.Clone();
    }
}
