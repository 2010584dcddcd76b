// Stand-in for the Fungus flowchart runtime: Flowchart, Block, Command, variables, the block signals, the command
// attributes and the game-started event. A block runs its commands in order on a coroutine; each command calls
// Continue to go on.
// Compiled into the game itself, beside the project's Fungus enums (src/Fungus/FungusEnums.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Fungus
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CommandInfoAttribute : Attribute
    {
        public CommandInfoAttribute(string category, string commandName, string helpText) { Category = category; CommandName = commandName; HelpText = helpText; }
        public string Category { get; }
        public string CommandName { get; }
        public string HelpText { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class VariablePropertyAttribute : Attribute
    {
        public VariablePropertyAttribute(params Type[] variableTypes) { VariableTypes = variableTypes; }
        public Type[] VariableTypes { get; }
    }

    public static class BlockSignals
    {
        public delegate void CommandExecuteHandler(Block block, Command command, int commandIndex, int maxCommandIndex);
        public static event CommandExecuteHandler OnCommandExecute;
        public delegate void BlockEndHandler(Block block);
        public static event BlockEndHandler OnBlockEnd;
        public static void DoCommandExecute(Block block, Command command, int commandIndex, int maxCommandIndex) => OnCommandExecute?.Invoke(block, command, commandIndex, maxCommandIndex);
        public static void DoBlockEnd(Block block) => OnBlockEnd?.Invoke(block);
    }

    public class Flowchart : MonoBehaviour
    {
        /// <summary>The enabled flowcharts.</summary>
        public static List<Flowchart> CachedFlowcharts { get; } = new List<Flowchart>();

        protected List<Variable> variables = new List<Variable>();
        int nextItemId;

        public List<Variable> Variables => variables;
        public int Version { get; set; }

        void OnEnable() { if (!CachedFlowcharts.Contains(this)) CachedFlowcharts.Add(this); }
        void OnDisable() => CachedFlowcharts.Remove(this);

        /// <summary>
        /// The position argument is ignored and every new block is named "New Block", unlike
        /// Fungus, which stores the position in the block's node rectangle and makes the name
        /// unique.
        /// </summary>
        public Block CreateBlock(Vector2 position)
        {
            var block = gameObject.AddComponent<Block>();
            block.ItemId = NextItemId();
            block.BlockName = "New Block";
            return block;
        }

        /// <summary>
        /// This counts up from 0 for each flowchart, while Fungus returns one more than the highest
        /// item ID among the flowchart's blocks and commands.
        /// </summary>
        public int NextItemId() => nextItemId++;

        /// <summary>Starts the block on its coroutine; false if it is already running.</summary>
        public bool ExecuteBlock(Block block, int index = 0, Action onComplete = null)
        {
            // This fails without a message, while Fungus logs an error or warning in these cases,
            // also rejects a block from another game object, and starts the coroutine on the
            // flowchart rather than on the block.
            if (block == null || block.IsExecuting()) return false;
            block.StartCoroutine(block.Execute(index, onComplete));
            return true;
        }

        public bool HasExecutingBlocks() => GetComponents<Block>().Any(b => b.IsExecuting());

        public void StopAllBlocks() { foreach (var b in GetComponents<Block>()) b.Stop(); }

        /// <summary>Replaces each {$Key} with the value of the variable of that key.</summary>
        public string SubstituteVariables(string input)
        {
            // Only this flowchart's own variables are substituted, while Fungus also substitutes
            // public variables from other flowcharts.
            foreach (var v in variables)
                if (v != null) input = input.Replace("{$" + v.Key + "}", v.ToString());
            return input;
        }
    }

    public class Block : MonoBehaviour
    {
        readonly List<Command> commandList = new List<Command>();
        bool waiting, stopRequested;

        public string BlockName { get; set; }
        public int ItemId { get; set; }
        public List<Command> CommandList => commandList;
        public ExecutionState State { get; private set; }
        public Command ActiveCommand { get; private set; }

        public Flowchart GetFlowchart() => GetComponent<Flowchart>();
        public bool IsExecuting() => State == ExecutionState.Executing;

        internal IEnumerator Execute(int index, Action onComplete)
        {
            State = ExecutionState.Executing;
            stopRequested = false;
            for (int i = index; i < commandList.Count && !stopRequested; i++)
            {
                var command = commandList[i];
                ActiveCommand = command;
                waiting = true;
                BlockSignals.DoCommandExecute(this, command, i, commandList.Count);
                if (stopRequested) break;
                command.OnEnter();
                while (waiting && !stopRequested) yield return null;
            }
            bool stopped = stopRequested;
            ActiveCommand = null;
            State = ExecutionState.Idle;
            BlockSignals.DoBlockEnd(this);
            if (!stopped) onComplete?.Invoke();
        }

        /// <summary>The active command finished: leave it and go on to the next.</summary>
        internal void CommandDone(Command command)
        {
            if (command != ActiveCommand || !waiting) return;
            waiting = false;
            command.OnExit();
        }

        public void Stop()
        {
            if (!IsExecuting()) return;
            stopRequested = true;
            State = ExecutionState.Idle;
        }
    }

    /// <summary>A block's "game started" event: runs the block once the scene that holds it has started (a frame on,
    /// when the load that brought the scene is done).</summary>
    public class GameStarted : MonoBehaviour
    {
        public Block ParentBlock { get; set; }

        IEnumerator Start()
        {
            yield return null;
            ParentBlock.GetFlowchart().ExecuteBlock(ParentBlock);
        }
    }

    public abstract class Command : MonoBehaviour
    {
        public int ItemId { get; set; } = -1;
        public Block ParentBlock { get; set; }

        public Flowchart GetFlowchart() => ParentBlock != null ? ParentBlock.GetFlowchart() : GetComponent<Flowchart>();
        public virtual void OnEnter() { }
        public virtual void OnExit() { }
        public virtual void OnCommandAdded(Block parentBlock) { }
        public void Continue() { if (ParentBlock != null) ParentBlock.CommandDone(this); }
    }

    public class StopFlowchart : Command
    {
        public override void OnEnter()
        {
            // This stops only its own flowchart, while the Fungus command can also stop a list of
            // other flowcharts.
            GetFlowchart().StopAllBlocks();
            Continue();
        }
    }

    public abstract class Variable : MonoBehaviour
    {
        public string Key { get; set; } = "";
    }
    public abstract class VariableBase<T> : Variable
    {
        public T Value { get; set; }
        public override string ToString() => Value?.ToString() ?? "";
    }
    public class StringVariable : VariableBase<string> { }
    public class IntegerVariable : VariableBase<int> { }

    public struct StringDataMulti
    {
        public StringDataMulti(string v) { Value = v; }
        public string Value { get; set; }
    }
    public struct FloatData
    {
        public FloatData(float v) { Value = v; }
        public float Value { get; set; }
        public static implicit operator float(FloatData d) => d.Value;
    }
    public struct ColorData
    {
        public ColorData(Color v) { Value = v; }
        public Color Value { get; set; }
        public static implicit operator Color(ColorData d) => d.Value;
    }
}
