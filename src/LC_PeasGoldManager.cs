/*
 * Singleton that keeps the grid's coins in step with node types. InitGoldNode fills every empty
 * node, and OnUpdate adds coins to random empty nodes on a timer, then lets the player eat at most
 * one coin per call. Each created coin marks its node BigGold or LittleGold, and RemoveGold sets
 * it back to None, so node type records which cells are free. Coins live on pooled objects that
 * are returned on removal or Clean.
 */
using UnityEngine;
using System.Collections.Generic;

public class LC_PeasGoldManager
{
	private static LC_PeasGoldManager instance;
	public static LC_PeasGoldManager Instance 
	{
		get
		{
			if(instance==null)
			{
				instance=new LC_PeasGoldManager();
			}
			return instance;
		}
	}
	private LC_PeasGamePlayer _kPeasGamePlayer;

	public List<LC_PeasGoldBase> m_GoldList=new List<LC_PeasGoldBase>();

	private List<PeasPlayNode> _All_Play_Nodes;

	private float _TimeCount;
	public void OnUpdate(float _dt)
	{
		if(ClientAPP.Instance.m_kGamePlayer==null)
		{
			return;
		}

		if (_kPeasGamePlayer == null)
		{
			_kPeasGamePlayer =ClientAPP.Instance.m_kGamePlayer as LC_PeasGamePlayer;
		}

		if (_kPeasGamePlayer == null)
		{
			return;
		}


		_UpdateCreateGold(_dt);

		// Creation runs before eating, so a coin placed under the player can be eaten in the same
		// call.
		_UpdateEatGold(_dt);
	}

	public void InitGoldNode(List<PeasPlayNode> _All_Play_Nodes)
	{
		if(ClientAPP.Instance.m_kGamePlayer==null)
		{
			return;
		}

		if (_kPeasGamePlayer == null)
		{
			_kPeasGamePlayer =ClientAPP.Instance.m_kGamePlayer as LC_PeasGamePlayer;
		}

		if (_kPeasGamePlayer == null)
		{
			return;
		}

		this._All_Play_Nodes=_All_Play_Nodes; 

		if(_All_Play_Nodes==null)
		{
			return;
		}

		foreach (var tempPlayNode in _All_Play_Nodes)
		{
			if(tempPlayNode.m_NodeType==PeasNodeType.None)
			{
				// Big or little is chosen per node by LC_Helper.GetRRTure with the configured
				// big-coin value.
				bool isBig=LC_Helper.GetRRTure(PeasConfig.PEAS_CREATE_BIG_GOLD_R);
				if(isBig)
				{
					_CreateGold(tempPlayNode.m_Position,PeasGoldType.BigGold,tempPlayNode.m_X,tempPlayNode.m_Y);
					// Marking the node keeps later refreshes from stacking a second coin on it.
					tempPlayNode.m_NodeType=PeasNodeType.BigGold;
				}
				else
				{
					_CreateGold(tempPlayNode.m_Position,PeasGoldType.LittleGold,tempPlayNode.m_X,tempPlayNode.m_Y);
					tempPlayNode.m_NodeType=PeasNodeType.LittleGold;
				}
			}
		}
	}

	private void _UpdateCreateGold(float _dt)
	{
		_TimeCount+=_dt;
		if(_TimeCount>=PeasConfig.PEAS_GOLD_REFRESH_TIME)
		{
			_TimeCount=0;
			for(int i=0;i<PeasConfig.PEAS_GOLD_REFRESH_COUNT;i++)
			{
				// Rebuilt each pass because the previous pass turned a None node into a coin node,
				// so one refresh never picks the same cell twice. Once no empty node is left, the
				// remaining passes do nothing.
				List<PeasPlayNode> allNoneNode=LC_Helper.GetPeasPlayNodesByType(PeasNodeType.None,_All_Play_Nodes);

				if(allNoneNode.Count<=0)
				{
					continue;
				}
				int count=allNoneNode.Count;
				// Integer Random.Range excludes count, so the index always falls inside the list.
				int raIndex=Random.Range(0,count);
				PeasPlayNode node=allNoneNode[raIndex];

				bool isBig=LC_Helper.GetRRTure(PeasConfig.PEAS_CREATE_BIG_GOLD_R);
				if(isBig)
				{
					_CreateGold(node.m_Position,PeasGoldType.BigGold,node.m_X,node.m_Y);
					node.m_NodeType=PeasNodeType.BigGold;
				}
				else
				{
					_CreateGold(node.m_Position,PeasGoldType.LittleGold,node.m_X,node.m_Y);
					node.m_NodeType=PeasNodeType.LittleGold;
				}
			}
		}
	}

	private void _UpdateEatGold(float _dt)
	{
		for(int i=0;i<m_GoldList.Count;i++)
		{
			var kGold=m_GoldList[i];

			//吃到了金币
			float distance=Vector2.Distance(kGold.transform.localPosition,ClientAPP.Instance.m_kGamePlayer.transform.localPosition);
			// The eat radius comes from the player, unlike the fixed contact radius that enemies
			// use.
			if(distance<_kPeasGamePlayer.m_EatRange)
			{
				kGold.EatTriggerEffect();

				RemoveGold(kGold);
				// Stops after one coin: RemoveGold has shrunk the list, and any other coin in
				// range waits for the next call.
				break;
			}


		}
	}

	//根据给定的坐标生成金币
	private void _CreateGold(Vector3 _pos,PeasGoldType _CoinType,int _X,int _Y)
	{
		if(_CoinType==PeasGoldType.None)
		{
			return;
		}
		
		if(_kPeasGamePlayer==null)
		{
			return;
		}

		string name=string.Empty;
		switch(_CoinType)
		{
		case PeasGoldType.LittleGold:name="LittleGold";break;
		case PeasGoldType.BigGold:name="BigGold";break;
		}

		// The prefab name matches the coin type; a pooled object may still carry an old coin
		// component, which is replaced below.
		GameObject go=UT_PrefabPoolManager.Instance.Alloc(UT_PrefabPoolManager.PrefabType.PT_MODEL,name) as GameObject;
		go.transform.parent=_kPeasGamePlayer.transform.parent;
		go.transform.localPosition=_pos;

		LC_PeasGoldBase kGold=go.GetComponent<LC_PeasGoldBase>();
		if(kGold!=null)
		{
			GameObject.Destroy(kGold);
			kGold=null;
		}


		switch(_CoinType)
		{
			case PeasGoldType.LittleGold:kGold=go.AddComponent<LC_PeasGoldBase>();break;
			// BigGold gets the LC_PeasBigGold component, which must derive from LC_PeasGoldBase to
			// be stored here.
			case PeasGoldType.BigGold:kGold=go.AddComponent<LC_PeasBigGold>();break;
		}

		if (kGold != null)
		{
			kGold.Init();
			kGold.InitCoin(_CoinType,_X,_Y);
			m_GoldList.Add(kGold);
		}
	}


	public void Reset () {
		Clean();	
	}
	#region 清理数据
	/// <summary>
	/// Unlike RemoveGold, this leaves node types as they are.
	/// </summary>
	public void Clean()
	{
	

		for(int i=0;i<m_GoldList.Count;i++){
			UT_PrefabPoolManager.Instance.Dealloc(UT_PrefabPoolManager.PrefabType.PT_MODEL,m_GoldList[i].gameObject,true);
		}

		m_GoldList.Clear();
	}
	#endregion

	public void RemoveGold(LC_PeasGoldBase _coin)
	{
		if(_coin==null)
		{
			return;
		}


		PeasPlayNode tempPlayNode=LC_Helper.GetPeasPlayNodeByXY(_coin.m_X,_coin.m_Y,_All_Play_Nodes);
		if(tempPlayNode!=null)
		{
			// Freeing the node lets later refreshes place a new coin there.
			tempPlayNode.m_NodeType=PeasNodeType.None;
		}


		m_GoldList.Remove(_coin);

		UT_PrefabPoolManager.Instance.Dealloc(UT_PrefabPoolManager.PrefabType.PT_MODEL,_coin.gameObject,true);
	}

	public void RemoveGold(int _XX,int _YY)
	{
		foreach (var kGold in m_GoldList)
		{
			if(kGold.m_X==_XX&&kGold.m_Y==_YY)
			{
				RemoveGold(kGold);
				break;
			}
		}
	}
}
