/*
 * Describes one plugin command as a read-only record: the type that owns it, the reflected method
 * to call, and the settings copied from the method's CommandMethodAttribute. The Manipulator
 * builds one for each attributed method and passes it to the IManager.
 */
using System;
using Autodesk.RenreDex.NETPlugins;
using System.Reflection;
using Autodesk.RenreDex.Runtime;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.NETPlugins
{
    /// <summary>
    /// The fixed Guid gives this interface a stable identity when it is exposed through COM
    /// interop.
    /// </summary>
    [Guid("9E1E23E9-21BB-4888-B851-3C95CF2449F2")]
    public interface ICommand
    {
        Type OwnerClass { get; }
        MethodInfo Method { get; }
        Type ContextMenuExtensionType { get; }

        CommandFlags Flags { get; }
        string GlobalName { get; }
        string GroupName { get; }

        string HelpFileName { get; }
        string HelpTopic { get; }
        string LocalizedNameId { get; }
    }

    /// <summary>
    /// Every field is set once in the constructor and exposed only through a getter. Equality is
    /// not overridden, so instances compare by reference.
    /// </summary>
    public sealed class Command : ICommand
    {
        Type    m_OwnerClass;
        MethodInfo m_Method;

        string m_GlobalName;
        CommandFlags m_Flags;
        string m_GroupName;

        string m_LocalizedNameId;
        string m_HelpTopic;

        Type m_ContextMenuExtensionType;
        string m_HelpFileName;

        /// <summary>
        /// Copies each attribute property into a field, so the attribute object is not kept. A null
        /// commandInfo throws NullReferenceException on the first read.
        /// </summary>
        public Command(Type ownerClass, MethodInfo method, CommandMethodAttribute commandInfo)
        {
            m_OwnerClass = ownerClass;
            m_Method = method;
            m_GlobalName = commandInfo.GlobalName;
            m_Flags = commandInfo.Flags;
            m_GroupName = commandInfo.GroupName;
            m_LocalizedNameId = commandInfo.LocalizedNameId;
            m_HelpTopic = commandInfo.HelpTopic;
            m_ContextMenuExtensionType = commandInfo.ContextMenuExtensionType;
            m_HelpFileName = commandInfo.HelpFileName;
        }

        public Type OwnerClass { get { return m_OwnerClass; } }
        public MethodInfo Method { get { return m_Method; } }
        public Type ContextMenuExtensionType { get { return m_ContextMenuExtensionType; } }

        public CommandFlags Flags { get { return m_Flags; } }
        public string GlobalName { get { return m_GlobalName; } }
        public string GroupName { get { return m_GroupName; } }

        public string HelpFileName { get { return m_HelpFileName; } }
        public string HelpTopic { get { return m_HelpTopic; } }
        public string LocalizedNameId { get { return m_LocalizedNameId; } }
    }
}
