/*
 * Creates or refreshes the PXWorkWith pattern instance that belongs to an OAV instance, and
 * removes it again. Apply finds the instance by name within the parent object's module and creates
 * one if none is found. It then fills the instance from the "ValuesEditorPXWorkWith" template
 * output, places it under the OAV pattern instance and saves it. Save failures are logged and
 * rethrown as PatternInstanceException. Delete finds the instance by the same name and removes it.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;


using Artech.Architecture.Common.Objects;
using Artech.Architecture.Common.Services;
using Artech.Architecture.BL.Framework.Services;

using static Artech.Common.Helpers.Templates.Generator;
using Artech.Common.Diagnostics;

using Artech.Udm.Framework;

using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.PatternEngine;

using SyriVia.Patterns.PXTools.Helper;
using SyriVia.Patterns.PXOAV.Helpers;
using Artech.Genexus.Common;
using SyriVia.Patterns.PXOAV.Resources;

namespace SyriVia.Patterns.PXOAV
{
    internal static class PXWorkWithUpdater
    {       
        public static void Apply(PXOAVInstance oavInstance, PatternInstance oavPatternInstance)
        {                               
            Guid wwGuid = Global.GXType.PXWorkWith;

            string wwName = ObjectNames.PXWorkWithName(oavInstance);
            // The lookup uses the module-qualified name, so an instance with this name in another
            // module is not found here.
            PatternInstance wwInstance = PatternInstance.Get(oavInstance.Model, wwGuid, Global.KBQualifiedName(oavInstance.ParentObject.Module, wwName));
            if (wwInstance == null)
            {
                // A fresh instance gets its name as its description; an instance found by the
                // lookup keeps its existing name and description.
                wwInstance = new PatternInstance(oavInstance.Model, wwGuid);
                wwInstance.Name = wwName;
                wwInstance.Description = wwName;
            }

            // The content is generated and imported before the parent is set and the instance is
            // saved, so Save persists the regenerated part.
            UpdatePattern(oavInstance, wwInstance);

            wwInstance.Parent = oavPatternInstance;

            try //Aplicar patron
            {
                wwInstance.Save();
                OutputWindow.WriteLine(string.Format("Saving PXWorkWith '{0}'... succeeded.", wwName));
            }
            catch (Exception e) //Lanzar excepcion
            {
                OutputWindow.WriteLine(string.Format("Saving PXWorkWith '{0}'... fail.", wwName));
                // FullMessage is used for validation failures because it holds their complete
                // detail; other exceptions pass on only their Message.
                string message = (e is ValidationException) ? ((ValidationException)e).FullMessage : e.Message;
                throw new PatternInstanceException(message);
            }
        }

        //------------------------------------------------------------
        public static void Delete(PXOAVInstance oavInstance)
        {
            Guid wwGuid = Global.GXType.PXWorkWith;

            string wwName = ObjectNames.PXWorkWithName(oavInstance);
            PatternInstance wwInstance = PatternInstance.Get(oavInstance.Model, wwGuid, Global.KBQualifiedName(oavInstance.ParentObject.Module, wwName));
            // When no instance by that name exists, nothing is deleted or logged.
            if (wwInstance != null)
            {
                wwInstance.Delete();
                OutputWindow.WriteLine(string.Format("Deleting PXWorkWith '{0}'... succeeded.", wwName));
            }
        } 

        //------------------------------------------------------------
        private static void UpdatePattern(PXOAVInstance oavInstance, PatternInstance wwInstance)
        {
            StringBuilder sb = new StringBuilder(100);

            GeneratorParameters parameters = new GeneratorParameters();

            // Default template parameters are set first, then oavInstance is added so the template
            // can read the OAV definition.
            DefaultProvider.PrepareTemplateParameters(parameters);            
            parameters.Properties["oavInstance"] = oavInstance;

            Global.AppendTemplateOutput(sb, PXOAVPattern.Definition.DefinitionBasePath, "ValuesEditorPXWorkWith", parameters);
                        
            if (oavInstance.Settings.Template.ShowPXWorkWithInstanceForDebug)
            {
                OutputWindow.WriteLine(sb.ToString());
            }
            // The generated text must be well-formed XML; it is parsed and imported into the
            // instance's pattern part.
            XmlReader reader = XmlReader.Create(new StringReader(sb.ToString()));
            BLServices.KnowledgeManager.ImportInPart(reader, wwInstance.PatternPart);
        }
    }
}
