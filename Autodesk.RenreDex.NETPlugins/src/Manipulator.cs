/*
 * Loads plugin assemblies, starts their extension application, and registers their attributed
 * command methods with an IManager supplied from outside. Plugin loads an assembly, constructs and
 * initializes its extension type, and then RegisterCommands hands each command method to the
 * manager. CallCommand later looks up a command by name and runs it on a new owner instance.
 * Manager must be set before any plugin that has commands is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Reflection;
using Autodesk.RenreDex.Runtime;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.NETPlugins
{
    [Guid("9EE16D7F-398F-43C8-B78C-1922EF4708E0")]
    public interface IManager
    {
        void RegisterCommand(ICommand cmd);
        void UnRegisterCommand(ICommand cmd);
    }

    [Guid("74E3BF0F-D539-4CBF-8F7D-F10BD83BAC03")]
    public interface IManipulator
    {
        bool Plugin(string pluginPath);
        void UnplugAll();
        void CallCommand(string commandGlobalName);
        IManager Manager { get; set; }
    }

    [Guid("A37E8A35-9A52-49F8-A6BB-C5796D17709D")]
    public class Manipulator : IManipulator
    {
        ArrayList m_Plugins = new ArrayList();

        /// <summary>
        /// Maps each registered command to the assembly that declared it. Name lookups scan the
        /// keys one by one.
        /// </summary>
        Dictionary<ICommand, Assembly> m_Commands = new Dictionary<ICommand, Assembly>();
        IManager m_Manager;

        /// <summary>
        /// Returns true only when the assembly has exactly one ExtensionApplicationAttribute whose
        /// type has a public parameterless constructor and implements IExtensionApplication. In
        /// every other case it returns false, though the assembly stays loaded. LoadFrom throws on
        /// a missing or invalid file rather than returning false.
        /// </summary>
        public bool Plugin(string pluginPath)
        {
            bool res = false;
            Assembly assembly = Assembly.LoadFrom(pluginPath);
            if (null != assembly)
            {
                object[] cList = assembly.GetCustomAttributes(typeof(ExtensionApplicationAttribute), true) as object[];
                if (1 == cList.Length)
                {
                    ExtensionApplicationAttribute pea = cList[0] as ExtensionApplicationAttribute;
                    Type type = pea.Type;
                    Type[] parameters = new Type[0];
                    ConstructorInfo ci = type.GetConstructor(parameters);
                    if (null != ci)
                    {
                        IExtensionApplication ea = ci.Invoke(null) as IExtensionApplication;
                        if (null != ea)
                        {
                            m_Plugins.Add(assembly);
                            ea.Initialize();
                            RegisterCommands(assembly);
                            res = true;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Builds a new instance of each plugged assembly's extension type, calls Terminate on that
        /// instance, and then drops the assembly from the list. Registered commands are left as
        /// they are.
        /// </summary>
        public void UnplugAll()
        {
            // Loops over a copy because calling Remove inside the loop would otherwise invalidate
            // the ArrayList enumerator.
            foreach(Assembly assembly in m_Plugins.ToArray())
            {
                object[] cList = assembly.GetCustomAttributes(typeof(ExtensionApplicationAttribute), true) as object[];
                if (1 == cList.Length)
                {
                    ExtensionApplicationAttribute pea = cList[0] as ExtensionApplicationAttribute;
                    Type type = pea.Type;
                    Type[] parameters = new Type[0];
                    ConstructorInfo ci = type.GetConstructor(parameters);
                    if (null != ci)
                    {
                        IExtensionApplication ea = ci.Invoke(null) as IExtensionApplication;
                        if (null != ea)
                        {
                            ea.Terminate();
                            m_Plugins.Remove(assembly);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks only at public methods of each CommandClassAttribute type and uses only the first
        /// CommandMethodAttribute on a method. For example, public methods A (attributed) and B
        /// (not) yield one Command, for A.
        /// </summary>
        public void RegisterCommands(Assembly plugin)
        {
            object[] ccList = plugin.GetCustomAttributes(typeof(CommandClassAttribute), true);
            foreach (CommandClassAttribute cclist in ccList)
            {
                MethodInfo[] methods = cclist.Type.GetMethods();
                foreach (MethodInfo method in methods)
                {
                    object[] commands = method.GetCustomAttributes(typeof(CommandMethodAttribute), true);
                    if (commands.Length > 0)
                    {
                        Command cmd = new Command(cclist.Type, method, commands[0] as CommandMethodAttribute);
                        if (!m_Commands.ContainsKey(cmd))
                        {
                            m_Commands.Add(cmd, plugin);
                            // m_Manager is dereferenced here, so a null Manager throws as soon as
                            // the first command is found.
                            m_Manager.RegisterCommand(cmd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every registered command whose global name matches, ignoring case, a name
        /// declared by this assembly, whichever assembly registered it.
        /// </summary>
        public void UnRegisterCommands(Assembly plugin)
        {
            object[] ccList = plugin.GetCustomAttributes(typeof(CommandClassAttribute), true);
            foreach (CommandClassAttribute cclist in ccList)
            {
                MethodInfo[] methods = cclist.Type.GetMethods();
                foreach (MethodInfo method in methods)
                {
                    object[] commands = method.GetCustomAttributes(typeof(CommandMethodAttribute), true);
                    if (commands.Length > 0)
                    {
                        CommandMethodAttribute commandInfo = commands[0] as CommandMethodAttribute;
                        // ToList takes a snapshot of the keys so that removing entries inside the
                        // loop does not break enumeration.
                        foreach (Command key in m_Commands.Keys.ToList())
                        {
                            if (key.GlobalName.ToLower() == commandInfo.GlobalName.ToLower())
                            {
                                m_Manager.UnRegisterCommand(key);
                                m_Commands.Remove(key);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the first key whose global name matches ignoring case, so "MYCMD" matches "MyCmd".
        /// It then creates an owner instance through the public parameterless constructor and
        /// invokes the method with no arguments. An unknown name, or an owner without such a
        /// constructor, does nothing. A method that takes parameters makes Invoke throw.
        /// </summary>
        public void CallCommand(string commandGlobalName)
        {
            Command cmd = null;
            foreach (Command key in m_Commands.Keys)
            {
                if (key.GlobalName.ToLower() == commandGlobalName.ToLower())
                {
                    cmd = key; break;
                }
            }
            if (cmd != null)
            {
                Type[] parameters = new Type[0];
                ConstructorInfo ci = cmd.OwnerClass.GetConstructor(parameters);
                if (null != ci)
                {
                    object[] p = null;
                    object res = ci.Invoke(p);
                    if (null != res)
                        cmd.Method.Invoke(res, null);
                }
            }
        }

        public IManager Manager { get { return m_Manager; } set { m_Manager = value; } }
    };
}
