/*
 * Moves a player across a grid one node at a time. Move turns a position into a target node, and
 * each UpdateLogic picks one neighbouring node toward it and slides there, so the target is
 * reached node by node. SetAllPlayNode must be called first, because every lookup uses that list,
 * and without it the player never moves. PowerUp starts a timed state that speeds the player up
 * and switches all enemies to CanEat; UpdateLogic counts it down and switches them back.
 */
using System.Collections.Generic;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_PeasGamePlayer
 * 功能说明：吃豆人玩家：一格一格走向点击处，吃大金币后可吃敌机
//-------------------------------------------*/
public class LC_PeasGamePlayer : LC_GamePlayerBase
{
    public int m_Score = 0;

    public int m_EatEnemyCount = 0;

    public bool _Is_Eat_Player_State = false;

    public float m_EatRange = 20f;

    private float _PowerTime = 0f;

    private PeasPlayNode _TargetNode = null;

    private PeasPlayNode _NextNode = null;

    private List<PeasPlayNode> _All_Play_Nodes = null;

    public void SetAllPlayNode(List<PeasPlayNode> allPlayNodes)
    {
        _All_Play_Nodes = allPlayNodes;
    }

    public PeasPlayNode GetCurrentPeasPlayNode(List<PeasPlayNode> allPlayNodes)
    {
        return LC_Helper.GetPeasPlayNodeByPosition(allPlayNodes, transform.localPosition);
    }

    public void Move(Vector2 localPos)
    {
        // The step in progress is kept, so a new target takes effect only after the current node
        // is reached.
        _TargetNode = LC_Helper.GetPeasPlayNodeByPosition(_All_Play_Nodes, localPos);
    }

    public void PowerUp()
    {
        _Is_Eat_Player_State = true;
        // A second big coin while powered resets the timer to full instead of adding to it.
        _PowerTime = PeasConfig.PEAS_BIG_GOLD_BUFFER_TIME;
        LC_PeasEnemyManager.Instance.ChangeAllEnemyState(EnemyState.CanEat);
    }

    public override void UpdateLogic(float fDeltaTime)
    {
        base.UpdateLogic(fDeltaTime);

        if (_Is_Eat_Player_State)
        {
            _PowerTime -= fDeltaTime;
            // Counts down only while powered; at zero, enemies go back to Normal once.
            if (_PowerTime <= 0f)
            {
                _Is_Eat_Player_State = false;
                LC_PeasEnemyManager.Instance.ChangeAllEnemyState(EnemyState.Normal);
            }
        }
        if (_NextNode == null)
        {
            // A new next node is picked only after the last one was reached, so the player stands
            // on a node when _GetNextNode reads its position.
            _NextNode = _GetNextNode();
        }
        if (_NextNode == null)
        {
            return;
        }
        float step = (_Is_Eat_Player_State ? PeasConfig.PEAS_BIG_GOLD_BUFFER_SPEED : PeasConfig.PEAS_PLAYER_MOVE_SPEED) * fDeltaTime;
        Vector3 toNext = _NextNode.m_Position - transform.localPosition;
        // Snaps to the node when it is within one step, so the player never overshoots. For
        // example, with a step of 0.5 and 0.3 left, the player lands exactly on the node.
        if (toNext.magnitude <= step)
        {
            transform.localPosition = _NextNode.m_Position;
            _NextNode = null;
        }
        else
        {
            transform.localPosition += toNext.normalized * step;
        }
    }

    // The neighbour toward the target along the axis with the larger gap (ties go vertical); none at
    // a wall or the edge.
    private PeasPlayNode _GetNextNode()
    {
        PeasPlayNode currentNode = GetCurrentPeasPlayNode(_All_Play_Nodes);
        if (_TargetNode == null || currentNode == null || _TargetNode == currentNode)
        {
            return null;
        }
        // For example, going from (2,2) to (5,3), the x gap of 3 beats the y gap of 1, so the step
        // is to (3,2). Going to (3,3), the gaps tie, so the step is to (2,3).
        int xDistance = Mathf.Abs(_TargetNode.m_X - currentNode.m_X) > Mathf.Abs(_TargetNode.m_Y - currentNode.m_Y) ? (_TargetNode.m_X > currentNode.m_X ? 1 : -1) : 0;
        int yDistance = xDistance != 0 ? 0 : (_TargetNode.m_Y > currentNode.m_Y ? 1 : -1);
        PeasPlayNode nextNode = LC_Helper.GetPeasPlayNodeByXY(currentNode.m_X + xDistance, currentNode.m_Y + yDistance, _All_Play_Nodes);
        if (nextNode == null || nextNode.m_NodeType == PeasNodeType.Obstacle)
        {
            // The target is dropped, so the player stops until Move is called again.
            _TargetNode = null;
            return null;
        }
        return nextNode;
    }
}
