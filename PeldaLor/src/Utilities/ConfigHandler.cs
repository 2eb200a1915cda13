/*
 * Reads and writes sections of the shared ToolConfig.ConfigObj JSON tree, which loadConfig(string)
 * replaces from a file and exportConfig writes back out. Global sections sit under
 * ViewModels.Global, or under Global_S plus the unit number when SelectedSwitchUnit is not 0. Port
 * sections sit under ViewModels.Port or Port_S, keyed first by the port number as a string, then
 * by component name. When a lookup step throws, getters return null and setters return
 * TOOL_ERR_CONFIG_SAVE, so a missing section does not reach the caller as an exception.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows;
using System.IO;

namespace PeldaLor.Utilities
{
    public class ConfigHandler
    {
        /// <summary>
        /// The default config file for the selected tool version is read from disk and parsed;
        /// any error returns null.
        /// </summary>
        public JObject loadConfig()
        {
            JObject retObj = null;
            try
            {
                // A tool version other than these two leaves retObj null without an exception, and
                // the parsed result is only returned, never stored in ConfigObj.
                if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
                    retObj = JObject.Parse(File.ReadAllText("DefaultConfig904x.json"));
                else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
                    retObj = JObject.Parse(File.ReadAllText("DefaultConfig906x.json"));
            }
            catch (Exception)
            {

            }

            return retObj;
        }

        public JObject GetGlobalConfig(string component)
        {
            JObject retObj = null;
            JObject globalObj = null;
            try
            {
                if (ToolConfig.SelectedSwitchUnit == 0)
                {
                    globalObj = ToolConfig.ConfigObj["ViewModels"]["Global"].ToObject<JObject>();
                }
                else
                {
                    // Example: with SelectedSwitchUnit 2 the key is Global_S2.
                    globalObj = ToolConfig.ConfigObj["ViewModels"]["Global_S" + ToolConfig.SelectedSwitchUnit].ToObject<JObject>();
                }
                // A missing key gives null from the indexer, and calling ToObject on that null
                // throws; the catch turns this into a null return.
                retObj = globalObj[component].ToObject<JObject>();
            }
            catch (Exception)
            {

            }

            return retObj;

        }

        public JObject GetPortConfig(string component)
        {
            JObject retObj = null;
            try
            {
                // Unlike the overload that takes a port, this ignores SelectedSwitchUnit and looks
                // the component up directly under Port, not under a port number.
                JObject portObj = ToolConfig.ConfigObj["ViewModels"]["Port"].ToObject<JObject>();
                retObj = portObj[component].ToObject<JObject>();
            }
            catch (Exception)
            {

            }

            return retObj;

        }

        public ErrorCode.ToolError SetGlobalConfig(string component, JObject settingObj)
        {
            try
            {
                if (ToolConfig.SelectedSwitchUnit == 0)
                {                
                    // Assigning a component key adds it if it is absent; only a missing Global
                    // section or a null ConfigObj throws, which gives TOOL_ERR_CONFIG_SAVE.
                    ToolConfig.ConfigObj["ViewModels"]["Global"][component] = settingObj;
                }
                else
                {
                    ToolConfig.ConfigObj["ViewModels"]["Global_S" + ToolConfig.SelectedSwitchUnit][component] = settingObj;
                }
            }
            catch(Exception)
            {
                return ErrorCode.ToolError.TOOL_ERR_CONFIG_SAVE;
            }

            return ErrorCode.ToolError.TOOL_ERR_OK;
        }

        public JObject GetPortConfig(int port, string component)
        {
            JObject retObj = null;
            JObject portObj = null;
            try
            {

                if (ToolConfig.SelectedSwitchUnit == 0)
                {
                    // Example: port 5 on switch unit 1 reads ViewModels.Port_S1, then key "5".
                    portObj = ToolConfig.ConfigObj["ViewModels"]["Port"][port.ToString()].ToObject<JObject>();
                }
                else
                {
                    portObj = ToolConfig.ConfigObj["ViewModels"]["Port_S" + ToolConfig.SelectedSwitchUnit][port.ToString()].ToObject<JObject>();
                }
                retObj = portObj[component].ToObject<JObject>();
            }
            catch (Exception)
            {

            }

            return retObj;

        }

        public ErrorCode.ToolError SetPortConfig(int port, string component, JObject settingObj)
        {
            try
            {

                if (ToolConfig.SelectedSwitchUnit == 0)
                {
                    // A port number absent from the tree throws here and is reported as
                    // TOOL_ERR_CONFIG_SAVE; no port entry is created.
                    ToolConfig.ConfigObj["ViewModels"]["Port"][port.ToString()][component] = settingObj;
                }
                else
                {
                    ToolConfig.ConfigObj["ViewModels"]["Port_S" + ToolConfig.SelectedSwitchUnit][port.ToString()][component] = settingObj;
                }
            }
            catch (Exception)
            {
                return ErrorCode.ToolError.TOOL_ERR_CONFIG_SAVE;
            }

            return ErrorCode.ToolError.TOOL_ERR_OK;
        }

        public void exportConfig(string selectedPath)
        {

            string newpath = selectedPath;

            // The file is written twice: File.CreateText below truncates it and JsonSerializer
            // writes the final content. Write errors are not caught and reach the caller.
            File.WriteAllText(newpath, JsonConvert.SerializeObject(ToolConfig.ConfigObj));
            using (StreamWriter writer = File.CreateText(newpath))
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.Serialize(writer, ToolConfig.ConfigObj);
            }

        }

        public ErrorCode.ToolError loadConfig(string filePath)
        {
            ErrorCode.ToolError errorCode;
            JObject retObj = null;

            try
            {
                // ConfigObj is replaced only after the whole file parses, so a read or parse
                // failure leaves the current configuration in place.
                retObj = JObject.Parse(File.ReadAllText(filePath));
                ToolConfig.ConfigObj = retObj;
                errorCode = ErrorCode.ToolError.TOOL_ERR_OK;
            }
            catch(Exception)
            {
                errorCode = ErrorCode.ToolError.TOOL_ERR_CONFIG_LOAD;
            }

            return errorCode;
        }
    }
}
