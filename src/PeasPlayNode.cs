/*
 * One map cell: grid coordinates, a position fixed at construction, and a content type that starts
 * as None.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：PeasPlayNode
 * 功能说明：吃豆人地图格子
//-------------------------------------------*/
public class PeasPlayNode
{
    public int m_X;

    public int m_Y;

    public Vector3 m_Position;

    public PeasNodeType m_NodeType = PeasNodeType.None;

    public PeasPlayNode(int x, int y, Vector3 position)
    {
        m_X = x;
        m_Y = y;
        m_Position = position;
    }
}
