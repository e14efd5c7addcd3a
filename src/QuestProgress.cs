using UnityEngine;

/// <summary>
/// Acts on the flags that QuestManager sets: the celebration of a won quest, and the quest arrow
/// pointed at the next quest's zone. Sits beside QuestManager.
/// </summary>
public class QuestProgress : MonoBehaviour
{
    [HideInInspector]
    public bool startCelebrateAnim;
    [HideInInspector]
    public bool goToArea;

    void Update()
    {
        if (startCelebrateAnim)
        {
            startCelebrateAnim = false;
            GetComponent<dogsactive>().getActivePlayer().GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetTrigger("celebrate");
        }
        if (goToArea)
        {
            goToArea = false;
            QuestManager qms = GetComponent<QuestManager>();
            int questId = qms.getQuestID();
            if (questId < qms.zonePositions.Length && qms.zonePositions[questId])
            {
                qms.setArrowDirection(qms.zonePositions[questId].transform);
            }
        }
    }
}
