/*
 * Assembles a behavior tree from the top down against one blackboard. StartBuild resets the
 * builder. PushNode opens a composite that receives the following nodes until PopNode. AddAction
 * and AddCondition add leaves, and Root returns the finished tree. Every node added gets the
 * blackboard and its debug name.
 */
using UnityEngine;
using DeterministicSimulation;
using System.Collections.Generic;

public class BehaviorTreeBuilder
{          
    BehaviorTreeBlackboard blackboard;
    BehaviorTreeNode root;
    List<BehaviorTreeNode> nodesStack;
    
    public BehaviorTreeBuilder()
    {        
        nodesStack = new List<BehaviorTreeNode>();
    }
            
    public void StartBuild(BehaviorTreeBlackboard blackboard)
    {
        this.blackboard = blackboard;
        this.root = null;
        this.nodesStack.Clear();
    }

    public BehaviorTreeNode Root
    {
        get { return root; }
    }

    /// <summary>
    /// Adds a selector, logic node or decorator and makes it the node that takes the next nodes,
    /// until PopNode. A decorator takes one child.
    /// </summary>
    public void PushNode(BehaviorTreeNode node, string name = null)
    {
        node.blackboard = blackboard;

        // AddChildrenToLastNode already puts the first node on the stack as the root, so it is not
        // pushed a second time here.
        bool isRoot = nodesStack.Count == 0;
        AddChildrenToLastNode(node);
        if (!isRoot)
            nodesStack.Add(node);

        node.debugName = name;
    }

    public void PopNode()
    {
        // Each PushNode after the root needs one PopNode. The root stays on the stack, so nodes
        // added after the last PopNode go under it.
        nodesStack.RemoveAt(nodesStack.Count - 1);
    }

    public void AddAction(ActionTreeNode action, string name = null)
    {
        action.blackboard = blackboard;

        this.AddChildrenToLastNode(action);

        action.debugName = name;
    }

    public void AddCondition(ConditionTreeNode condition, string name = null)
    {
        condition.blackboard = blackboard;

        AddChildrenToLastNode(condition);

        condition.debugName = name;
    }

    void AddChildrenToLastNode(BehaviorTreeNode child)
    {
        int count = nodesStack.Count;
        if (count == 0)
        {
            root = child;
            nodesStack.Add(child);
        }
        else
        {
            BehaviorTreeNode node = nodesStack[count - 1];
            // A single-child node is given the child, which replaces any earlier one. Every other
            // node on the stack is treated as a multi-child node.
            if (node is BehaviorTreeNodeWithChild)
                ((BehaviorTreeNodeWithChild)node).child = child;
            else
                ((BehaviorTreeNodeWithChildren)node).AddChild(child);
        }
    }
}
