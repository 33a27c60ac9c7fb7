using System;

namespace Autodesk.RenreDex.Runtime
{
    /// <summary>
    /// How the host runs a command. Manipulator only carries the value over to the registered Command.
    /// </summary>
    [Flags]
    public enum CommandFlags
    {
        Modal = 0,
        Transparent = 1,
        UsePickSet = 2,
        Redraw = 4
    }

    /// <summary>
    /// Marks a public method of a command class as a command; Manipulator.RegisterCommands builds a Command from it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; private set; }
        public string GroupName { get; set; }
        public string LocalizedNameId { get; set; }
        public CommandFlags Flags { get; set; }
        public Type ContextMenuExtensionType { get; set; }
        public string HelpFileName { get; set; }
        public string HelpTopic { get; set; }
    }

    /// <summary>
    /// Names a class of the plug-in assembly whose [CommandMethod] methods are commands.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class CommandClassAttribute : Attribute
    {
        public CommandClassAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }

    /// <summary>
    /// Names the plug-in's entry class, which implements IExtensionApplication.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }

    /// <summary>
    /// Entry class of a plug-in: Initialize runs when it is plugged in, Terminate when it is unplugged.
    /// </summary>
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }
}
