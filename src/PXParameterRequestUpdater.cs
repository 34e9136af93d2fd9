/*
 * Creates or refreshes the PXParameterRequest pattern instance that belongs to an OAV instance,
 * and removes it again. Apply finds the instance by name within the parent object's module and
 * creates one if none is found. It then fills the instance from the
 * "ValuesEditorPXParameterRequest" template output, places it under the OAV pattern instance and
 * saves it. Save failures are logged and rethrown as PatternInstanceException. Delete finds the
 * instance by the same name and removes it.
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
    internal static class PXParameterRequestUpdater
    {       
        public static void Apply(PXOAVInstance oavInstance, PatternInstance oavPatternInstance)
        {                               
            Guid prGuid = Global.GXType.PXParameterRequest;

            string prName = ObjectNames.PXParameterRequestName(oavInstance);
            // The name is qualified with the parent object's module, so the same name in another
            // module refers to a different instance.
            PatternInstance prInstance = PatternInstance.Get(oavInstance.Model, prGuid, Global.KBQualifiedName(oavInstance.ParentObject.Module, prName));
            if (prInstance == null)
            {
                // A new instance uses its name as its description; an existing one keeps the name
                // and description it already has.
                prInstance = new PatternInstance(oavInstance.Model, prGuid);
                prInstance.Name = prName;
                prInstance.Description = prName;
            }

            // The template output is imported before Save, so the saved instance holds the
            // regenerated content.
            UpdatePattern(oavInstance, prInstance);

            prInstance.Parent = oavPatternInstance;

            try //Aplicar patron
            {
                prInstance.Save();
                OutputWindow.WriteLine(string.Format("Saving PXParameterRequest '{0}'... succeeded.", prName));
            }
            catch (Exception e) //Lanzar excepcion
            {
                OutputWindow.WriteLine(string.Format("Saving PXParameterRequest '{0}'... fail.", prName));
                // A ValidationException carries its full detail in FullMessage; any other
                // exception contributes only Message, and the original exception type is not kept
                // in what is thrown.
                string message = (e is ValidationException) ? ((ValidationException)e).FullMessage : e.Message;
                throw new PatternInstanceException(message);
            }
        }

        //------------------------------------------------------------
        public static void Delete(PXOAVInstance oavInstance)
        {
            Guid prGuid = Global.GXType.PXParameterRequest;

            string prName = ObjectNames.PXParameterRequestName(oavInstance);
            PatternInstance prInstance = PatternInstance.Get(oavInstance.Model, prGuid, Global.KBQualifiedName(oavInstance.ParentObject.Module, prName));
            // Nothing happens when no instance by that name exists, so calling Delete again is
            // harmless.
            if (prInstance != null)
            {
                prInstance.Delete();
                OutputWindow.WriteLine(string.Format("Deleting PXParameterRequest '{0}'... succeeded.", prName));
            }
        } 

        //------------------------------------------------------------
        private static void UpdatePattern(PXOAVInstance oavInstance, PatternInstance prInstance)
        {
            StringBuilder sb = new StringBuilder(100);

            GeneratorParameters parameters = new GeneratorParameters();

            // Defaults are prepared first and oavInstance is added afterwards, so the template can
            // read the OAV definition under that key.
            DefaultProvider.PrepareTemplateParameters(parameters);            
            parameters.Properties["oavInstance"] = oavInstance;

            Global.AppendTemplateOutput(sb, PXOAVPattern.Definition.DefinitionBasePath, "ValuesEditorPXParameterRequest", parameters);
                        
            if (oavInstance.Settings.Template.ShowPXParameterRequestInstanceForDebug)
            {
                OutputWindow.WriteLine(sb.ToString());
            }
            // The template output must be well-formed XML; its text is read back and imported into
            // the instance's pattern part.
            XmlReader reader = XmlReader.Create(new StringReader(sb.ToString()));
            BLServices.KnowledgeManager.ImportInPart(reader, prInstance.PatternPart);
        }
    }
}
