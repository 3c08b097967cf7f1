/*
 * Rewrites a statement's join tree so that each join condition names only aliases joined before
 * it. FindNodes walks the tree from the root and records each alias in nodeDict as it is reached.
 * When a node's condition names an alias that is not yet recorded but lies in that node's own
 * subtree, the subtree is detached and passed to NormalizeNodeTree. NormalizeNodeTree builds an
 * alias graph from the conditions, gets a join order from PathFinder, and re-attaches the nodes in
 * that order with the conditions split among the new edges. Parsed conditions are cached per alias
 * in nodeCriteriaInfoDict.
 */
namespace DevExpress.Xpo.Generators {
	using System;
	using System.Collections.Generic;
	using DevExpress.Xpo.DB;
	using DevExpress.Data.Filtering;
	using DevExpress.Xpo.DB.Helpers;
	using DevExpress.Xpo.DB.Exceptions;
	public class StatementNormalizer {
		/// <summary>
		/// Searches by backtracking for an order in which to join the collected nodes under
		/// rootNode. Each step joins a still unused node that is related to the current node, and
		/// that edge takes every remaining criterion whose aliases have all been used by then. A
		/// path counts only when every node is placed and no criterion is left over; otherwise Find
		/// returns null.
		/// </summary>
		class PathFinder {
			readonly int nodesCount;
			readonly string rootNode;
			PathInfo[] result;
			List<PlanAliasCriteriaInfo> leftCriteriaList;
			Stack<PathInfo> pathStack = new Stack<PathInfo>();
			Stack<string> nodeStack = new Stack<string>();
			Dictionary<string, List<string>> nodeRelations = new Dictionary<string, List<string>>();
			Dictionary<string, bool> leftNodes = new Dictionary<string, bool>();
			Dictionary<string, bool> usedNodes = new Dictionary<string, bool>();
			public PathFinder(string rootNode, IEnumerable<string> nodes, IEnumerable<PlanAliasCriteriaInfo> criteriaList, Dictionary<string, List<string>> nodeRelations) {
				this.rootNode = rootNode;
				usedNodes.Add(rootNode, true);
				foreach(string item in nodes) {
					leftNodes.Add(item, true);
					// A full path needs one edge per node, since rootNode starts as used and is
					// not among nodes.
					nodesCount++;
				}
				leftCriteriaList = new List<PlanAliasCriteriaInfo>(criteriaList);
				this.nodeRelations = nodeRelations;
			}
			public static PathInfo[] Find(string rootNode, IEnumerable<string> nodes, IEnumerable<PlanAliasCriteriaInfo> criteriaList, Dictionary<string, List<string>> nodeRelations) {
				return new PathFinder(rootNode, nodes, criteriaList, nodeRelations).Find();
			}
			public PathInfo[] Find() {
				result = null;
				ProcessNode(rootNode);
				return result;
			}
			public bool ProcessNode(string currentNode) {
				// Example: root P, nodes A and B, criteria {A,B} and {B,P}. P to B takes {B,P},
				// then B to A takes {A,B}; that makes two edges with nothing left over, so the
				// reversed stack gives [P-B, B-A].
				if(pathStack.Count == nodesCount) {
					if(leftCriteriaList.Count > 0)
						return false;
					result = pathStack.ToArray();
					Array.Reverse(result);
					return true;
				}
				List<string> relatedNodes;
				if(nodeRelations.TryGetValue(currentNode, out relatedNodes)) {
					foreach(string relatedNode in relatedNodes) {
						if(leftNodes.ContainsKey(relatedNode) && MoveUp(currentNode, relatedNode))
							return true;
					}
				}
				// No related node led to a full path, so the search branches again from the node
				// the current one was reached from.
				return MoveDown();
			}
			public void ProcessCriteria(PathInfo pi) {
				// Walks backwards so that RemoveAt keeps the remaining indexes valid.
				for(int i = leftCriteriaList.Count - 1; i >= 0; i--) {
					PlanAliasCriteriaInfo cri = leftCriteriaList[i];
					string[] criAliases = cri.Aliases;
					bool allNodesUsed = true;
					for(int j = 0; j < criAliases.Length; j++) {
						string cn = criAliases[j];
						if(!usedNodes.ContainsKey(cn)) {
							allNodesUsed = false;
							break;
						}
					}
					if(allNodesUsed) {
						leftCriteriaList.RemoveAt(i);
						if(pi.CriteriaList == null)
							pi.CriteriaList = new List<PlanAliasCriteriaInfo>();
						pi.CriteriaList.Add(cri);
					}
				}
			}
			public bool MoveUp(string left, string right) {
				nodeStack.Push(left);
				leftNodes.Remove(right);
				usedNodes.Add(right, true);
				PathInfo pi = new PathInfo() { LeftNode = left, RightNode = right };
				ProcessCriteria(pi);
				pathStack.Push(pi);
				// The finally undoes every change, including the criteria this edge took, so the
				// next candidate starts from the same state; on success, result already holds its
				// own copy of the path.
				try {
					return ProcessNode(right);
				}
				finally {
					pathStack.Pop();
					if(pi.CriteriaList != null)
						leftCriteriaList.AddRange(pi.CriteriaList);
					usedNodes.Remove(right);
					leftNodes.Add(right, true);
					nodeStack.Pop();
				}
			}
			public bool MoveDown() {
				if(nodeStack.Count == 0)
					return false;
				// Popping lets a failed search from prevNode step back further still; the push
				// restores the stack for the caller.
				string prevNode = nodeStack.Pop();
				try {
					return ProcessNode(prevNode);
				}
				finally {
					nodeStack.Push(prevNode);
				}
			}
		}
		class PathInfo {
			public string LeftNode;
			public string RightNode;
			public List<PlanAliasCriteriaInfo> CriteriaList;
			/// <summary>
			/// Joins all criteria of the edge with And; an edge with none gives null, and a single
			/// criterion is returned as is.
			/// </summary>
			public CriteriaOperator GetCriteria() {
				if(CriteriaList == null || CriteriaList.Count == 0)
					return null;
				List<CriteriaOperator> operators = new List<CriteriaOperator>();
				foreach(PlanAliasCriteriaInfo paci in CriteriaList) {
					operators.AddRange(paci.Criteria);
				}
				if(operators.Count == 1)
					return operators[0];
				return CriteriaOperator.And(operators);
			}
		}
		readonly BaseStatement root;
		readonly Dictionary<string, JoinNode> nodeDict = new Dictionary<string, JoinNode>();
		readonly Dictionary<string, IEnumerable<PlanAliasCriteriaInfo>> nodeCriteriaInfoDict = new Dictionary<string, IEnumerable<PlanAliasCriteriaInfo>>();
		public StatementNormalizer(BaseStatement root) {
			this.root = root;
			nodeDict.Add((root as JoinNode).Alias, (root as JoinNode));
		}
		public void ProcessStatement() {
			FindNodes(root);
		}
		void FindNodes(JoinNode node) {
			// Takes a snapshot, because FindNode may remove a subnode from this collection and
			// append rebuilt nodes to it.
			JoinNode[] subNodes = node.SubNodes.ToArray();	
			foreach(JoinNode subNode in subNodes) {
				FindNode(subNode, node);
			}
		}
		void FindNode(JoinNode subNode, JoinNode parentNode) {
			string subNodeWithSelfConditionAlias = null;
			// The node is recorded before its condition is checked, so only aliases not yet
			// reached count as unknown.
			nodeDict[subNode.Alias] = subNode;
			IEnumerable<PlanAliasCriteriaInfo> aliasesSet;
			if (!nodeCriteriaInfoDict.TryGetValue(subNode.Alias, out aliasesSet)) {
				aliasesSet = NodeCriteriaFinder.FindCriteria(null, subNode.Condition).Values;
				nodeCriteriaInfoDict.Add(subNode.Alias, aliasesSet);
			}
			foreach(PlanAliasCriteriaInfo set in aliasesSet) {
				foreach(string item in set.Aliases) {
					if(!nodeDict.ContainsKey(item)) {
						subNodeWithSelfConditionAlias = item;
						break;
					}
				}
				if(subNodeWithSelfConditionAlias != null)
					break;
			}
			if(subNodeWithSelfConditionAlias != null) {
				Dictionary<string, JoinNode> collectedNodes = new Dictionary<string, JoinNode>();
				CollectNodes(subNode, collectedNodes);
				// The subtree is rebuilt only when the unknown alias lies inside it; otherwise the
				// walk descends as usual.
				if(collectedNodes.ContainsKey(subNodeWithSelfConditionAlias)) {
					ClearNodes(subNode);
					parentNode.SubNodes.Remove(subNode);
					NormalizeNodeTree(parentNode, collectedNodes);
					// The rebuilt nodes are appended after the snapshot, so they are not walked
					// again.
					return;
				}
			}
			FindNodes(subNode);
		}
		void CollectNodes(JoinNode node, Dictionary<string, JoinNode> collectedNodes) {
			collectedNodes[node.Alias] = node;	
			JoinNodeCollection subNodes = node.SubNodes;
			for(int i = subNodes.Count - 1; i >=0; i--) {
				JoinNode item = subNodes[i];
				CollectNodes(item, collectedNodes);
			}
		}
		void ClearNodes(JoinNode node) {
			JoinNodeCollection subNodes = node.SubNodes;
			for(int i = subNodes.Count - 1; i >= 0; i--) {
				JoinNode sn = subNodes[i];
				subNodes.RemoveAt(i);
				ClearNodes(sn);
			}
		}
		void NormalizeNodeTree(JoinNode parentNode, Dictionary<string, JoinNode> collectedNodes) {
			// Each alias of a criterion is linked to every other alias of that criterion, so the
			// graph is undirected and may hold duplicates.
			Dictionary<string, List<string>> nodeRelations = new Dictionary<string, List<string>>();
			List<PlanAliasCriteriaInfo> allCriteria = new List<PlanAliasCriteriaInfo>();
			foreach(JoinNode item in collectedNodes.Values) {
				IEnumerable<PlanAliasCriteriaInfo> aliasesSet;
				if (!nodeCriteriaInfoDict.TryGetValue(item.Alias, out aliasesSet)) {
					aliasesSet = NodeCriteriaFinder.FindCriteria(null, item.Condition).Values;
					nodeCriteriaInfoDict.Add(item.Alias, aliasesSet);
				}
				foreach(PlanAliasCriteriaInfo set in aliasesSet) {
					string[] sanitizedStringArray = set.Aliases;
					for(int i = 0; i < sanitizedStringArray.Length; i++) {
						string s = sanitizedStringArray[i];
						List<string> nodeRelation;
						if(!nodeRelations.TryGetValue(s, out nodeRelation)) {
							nodeRelation = new List<string>();
							nodeRelations.Add(s, nodeRelation);
						}
						for(int j = 0; j < sanitizedStringArray.Length; j++) {
							if(i != j) {
								nodeRelation.Add(sanitizedStringArray[j]);
							}
						}
					}
					allCriteria.Add(set);
				}
				item.Condition = null;
			}
			PathInfo[] path = PathFinder.Find(parentNode.Alias, collectedNodes.Keys, allCriteria, nodeRelations);
			// No order places every criterion, for instance when a criterion names an alias that
			// is neither the parent nor in the subtree.
			if(path == null)
				throw new InvalidOperationException();
			foreach(PathInfo pi in path) {
				// The parent is not in collectedNodes, so its alias is matched separately.
				JoinNode lNode = pi.LeftNode == parentNode.Alias ? parentNode : collectedNodes[pi.LeftNode];
				JoinNode rNode = collectedNodes[pi.RightNode];
				lNode.SubNodes.Add(rNode);
				rNode.Condition = pi.GetCriteria();
			}
		}
		public static void Normalize(BaseStatement statement) {
			new StatementNormalizer(statement).ProcessStatement();
		}
	}
}
