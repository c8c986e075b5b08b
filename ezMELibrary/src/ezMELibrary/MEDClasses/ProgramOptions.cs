/*
 * Holds the program's option groups and moves their values between those objects, a named property
 * set and an XML configuration file. Saving fills the property set `prop` from the live options,
 * writes its values into a fixed XML template by section and key, and stores the result in
 * `configurationFile`. Loading reads that file into a new property set of string values, typed by
 * section and key, and copies them back into the option groups by display name. The same display
 * names serve as keys in every one of these steps. Both loading and saving first replace any
 * Texture, Image or Video fill with a solid colour.
 */
using System;
using System.Drawing;
using DotBits.Configuration;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace ezMELibrary.MEDClasses
{
    public class ProgramOptions 
    {
        /// <summary>
        /// Property set that FillProperties fills from the live options and SaveConfiguration reads
        /// back, by key, to write the file.
        /// </summary>
        public DotBits.Configuration.CustomClass prop = new CustomClass();
        public SignOptions Sign = new SignOptions();
        public EditorOptions Editor = new EditorOptions();
        public Directories dirs = new Directories();
        public ObjectOptions Object = new ObjectOptions();
        public PaletteOptions palette = new PaletteOptions();
        public FrameOptions Frame = new FrameOptions();
        public EffectOptions effects = new EffectOptions();
        /// <summary>
        /// Path of the configuration file; the constructor sets it, and LoadConfiguration and
        /// SaveConfiguration both use it.
        /// </summary>
        public string configurationFile = "";

        /// <summary>
        /// Builds the path from the startup directory and the executable's name with its last
        /// extension dropped; for example, a startup directory "D:\Signs" and an executable
        /// "Editor.exe" give "D:\Signs\Editor.cfg".
        /// </summary>
        public ProgramOptions()
        {
            configurationFile = dirs.StartupDir + "\\" + Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".cfg";
        }

        /// <summary>
        /// Copies seven option groups from another instance, and each group's own Assign does the
        /// copying; `prop` and `configurationFile` keep this instance's values.
        /// </summary>
        public void Assign(ProgramOptions val)
        {
            Editor.Assign(val.Editor);
            Object.Assign(val.Object);
            palette.Assign(val.palette);
            Frame.Assign(val.Frame);
            dirs.Assign(val.dirs);
            effects.Assign(val.effects);
            Sign.Assign(val.Sign);
        }

        /// <summary>
        /// Adds one entry to `prop` for each saved option. Each entry carries a display name, the
        /// current value, a description, a category and that value's runtime type, so enum entries
        /// keep their enum type and converter. The display names must match the keys in
        /// RetreiveProperties' switch, GetPropertyType and the XML template in SaveConfiguration;
        /// renaming one in only one place leaves that option out of the round trip.
        /// </summary>
        public void FillProperties()
        {
            int nWidth = Sign.Width;
            prop.AddProperty("Width", nWidth, "Sign Width in Pixels", "Sign", nWidth.GetType(), false, true);
            int nHeight = Sign.Height;
            prop.AddProperty("Height", nHeight, "Sign Height in Pixels", "Sign", nHeight.GetType(), false, false);
            PixelConfig pc = Sign.SignType;
            prop.AddProperty("Sign Type", pc, "Sign Type", "Sign", pc.GetType(), false, false);
            FrameRates nFrameRate = Sign.FrameRate;
            prop.AddProperty("FrameRate", nFrameRate, "Sign Playback Frame Rate", "Sign", nFrameRate.GetType(), false, false);

            int nZoom = Editor.Zoom;
            prop.AddProperty("Zoom", nZoom, "Zoom", "Editor", nZoom.GetType(),
                false, true);
            bool pixelated = Editor.Pixelated;
            prop.AddProperty("Pixelated", pixelated, "Pixelated", "Editor", pixelated.GetType(),
                false, true);
            bool snapgrid = Editor.SnapToGridOnMove;
            prop.AddProperty("Snap To Grid On Move", snapgrid, "Snap To Grid On Move", "Editor", snapgrid.GetType(),
                false, true);
            bool snapres = Editor.SnapToGridOnResize;
            prop.AddProperty("Snap To Grid On Resize", snapres, "Snap To Grid On Resize", "Editor", snapres.GetType(),
                false, true);
            prop.AddProperty("Grid X", Editor.GridX, "Grid X-value", "Editor", Editor.GridX.GetType(), false, true);
            prop.AddProperty("Grid Y", Editor.GridY, "Grid Y-value", "Editor", Editor.GridY.GetType(), false, true);
            prop.AddProperty("Resize if smaller", Editor.ImportResizeIfSmaller, "Resize option when imported image is smaller than the frame size", "Editor", Editor.ImportResizeIfSmaller.GetType(), false, true);
            prop.AddProperty("Resize if bigger", Editor.ImportResizeIfBigger, "Resize option when imported image is bigger than the frame size", "Editor", Editor.ImportResizeIfBigger.GetType(), false, true);
            prop.AddProperty("Token Format", Editor.DefaultTokenFormat, "Token Format", "Editor", Editor.DefaultTokenFormat.GetType(), false, true);

            prop.AddProperty("ObjectWidth", Object.Width, "Default Width", "Object", Object.Width.GetType(), false, true);
            prop.AddProperty("ObjectHeight", Object.Height, "Default Height", "Object", Object.Height.GetType(), false, true);
            // The fill is stored only as its type, direction, variant and colours, so a texture,
            // image or video has no place in the file; FixFillEffect turns those fills into solid
            // colour first.
            prop.AddProperty("Fill Type", Object.fill.EffectType, "Object Fill Effect Type", "Object", Object.fill.EffectType.GetType(), false, false);
            prop.AddProperty("Fill Direction", Object.fill.EffectDirection, "Object Fill Direction", "Object", Object.fill.EffectDirection.GetType(), false, false);
            prop.AddProperty("Fill Variant", Object.fill.EffectVariant, "Object Fill Variant", "Object", Object.fill.EffectVariant.GetType(), false, false);
            prop.AddProperty("Fill Colors", Object.fill.EffectColorsType, "Object Fill Effect Colors", "Object", Object.fill.EffectColorsType.GetType(), false, false);
            prop.AddProperty("Fill Color1", Object.fill.Color1, "Object Fill Effect Color1", "Object", Object.fill.Color1.GetType(), false, false);
            prop.AddProperty("Fill Color2", Object.fill.Color2, "Object Fill Effect Color2", "Object", Object.fill.Color2.GetType(), false, false);
            prop.AddProperty("Fill Opacity", Object.Opacity, "Object Fill Opacity", "Object", Object.Opacity.GetType(), false, true);

            prop.AddProperty("Shadow", Object.shadowEnabled, "Apply Shadow", "Object", Object.shadowEnabled.GetType(), false, true);
            // The shadow offset is split into two integer entries because the file stores X and Y
            // under separate keys.
            prop.AddProperty("Shadow Horizontal Offset", Object.shadow.Offset.X, "Shadow Horizontal Offset", "Object", Object.shadow.Offset.X.GetType(), false, true);
            prop.AddProperty("Shadow Vertical Offset", Object.shadow.Offset.Y, "Shadow Vertical Offset", "Object", Object.shadow.Offset.Y.GetType(), false, true);
            prop.AddProperty("Shadow Color", Object.shadow.Color, "Shadow Color", "Object", Object.shadow.Color.GetType(), false, true);
            prop.AddProperty("Outline Color", Object.outline.Color, "Outline Color", "Object", Object.outline.Color.GetType(), false, true);
            prop.AddProperty("Outline Thickness", Object.outline.Thickness, "Outline Color", "Object", Object.outline.Thickness.GetType(), false, true);

            prop.AddProperty("Duration", Frame.Length, "Frame Duration in miliseconds", "Frame", Frame.Length.GetType(), false, true);
            prop.AddProperty("BackColor", Frame.BackColor, "Frame Background Color", "Frame", Frame.BackColor.GetType(), false, true);
            // `tr` is not read again; the Transition entry takes its type from the Frame value
            // itself.
            Transitions tr = new Transitions();
            prop.AddProperty("Transition", Frame.Transition, "Frame Transition", "Frame", Frame.Transition.GetType(), false, false);

            // Directory entries take their type from the current string values.
            prop.AddProperty("AviInDir", dirs.AviInDir, "Avi Import Directory", "Directories", dirs.AviInDir.GetType(), false, false);
            prop.AddProperty("AviOutDir", dirs.AviOutDir, "Avi Export Directory", "Directories", dirs.AviOutDir.GetType(), false, false);
            prop.AddProperty("PicInDir", dirs.PicInDir, "Image Import Directory", "Directories",
                dirs.PicInDir.GetType(), false, false);
            prop.AddProperty("PicOutDir", dirs.PicOutDir, "Image Export Directory", "Directories",
                dirs.PicOutDir.GetType(), false, false);

        }
        /// <summary>
        /// Parses an HTML colour string, such as "#FF0000" or a known colour name. Any text
        /// FromHtml rejects yields black instead of an error, so a damaged colour entry never stops
        /// loading. A Color, as the property grid hands it back, is taken as it is.
        /// </summary>
        private Color GetColorValue(object val)
        {
            // A Color passes through as it is; anything else goes through its text, so a null
            // value throws here, and RetreiveProperties' catch then skips that entry.
            if (val is Color) return (Color)val;
            Color c = Color.FromKnownColor(KnownColor.Black);
            string sKnownColor = val.ToString();
            try
            {
                c = ColorTranslator.FromHtml(sKnownColor);
            }
            catch
            {
            }
            return c;
        }
        /// <summary>
        /// Copies values from a property set back into the option groups, matching on display name.
        /// It takes string values, as LoadConfiguration builds them, or typed values, as
        /// FillProperties builds them; each value is also read as its string form.
        /// </summary>
        public void RetreiveProperties(CustomClass opts)
        {
            // Each entry is read twice: `o` is the stored value as it is (text when loaded from
            // the file, a typed value when built by FillProperties), and `str` is its string form
            // for the type converters.
            PropertyDescriptorCollection props = opts.GetProperties();
            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor p = props[i];
                object o = p.GetValue(null);
                string str = Convert.ToString(p.GetValue(opts));
                // Each entry has its own try, so one bad value skips only that option and keeps
                // its old value; for example, a Zoom of "abc" throws a FormatException and the
                // rest still apply.
                try
                {
                    switch (p.DisplayName)
                    {
                        case "Width":
                            Sign.Width = Convert.ToInt32(o);
                            break;
                        case "Height":
                            Sign.Height = Convert.ToInt32(o);
                            break;
                        case "Sign Type":
                            // Enum entries are parsed by name through the entry's converter, so
                            // the file's "RGB" or "fps30" becomes the matching PixelConfig or
                            // FrameRates value, provided that name exists in the enum.
                            Sign.SignType = (PixelConfig)p.Converter.ConvertFromString(str);
                            break;
                        case "FrameRate":
                            Sign.FrameRate = (FrameRates)p.Converter.ConvertFromString(str);
                            break;
                        case "Zoom":
                            Editor.Zoom = Convert.ToInt32(o);
                            break;
                        case "Pixelated":
                            Editor.Pixelated = Convert.ToBoolean(o);
                            break;
                        case "Snap To Grid On Move":
                            Editor.SnapToGridOnMove = Convert.ToBoolean(o);
                            break;
                        case "Snap To Grid On Resize":
                            Editor.SnapToGridOnResize = Convert.ToBoolean(o);
                            break;
                        case "Grid X":
                            Editor.GridX = Convert.ToInt32(o);
                            break;
                        case "Grid Y":
                            Editor.GridY = Convert.ToInt32(o);
                            break;
                        case "Resize if smaller":
                            Editor.ImportResizeIfSmaller = (ResizeOption)p.Converter.ConvertFromString(str);
                            break;
                        case "Resize if bigger":
                            Editor.ImportResizeIfBigger = (ResizeOption)p.Converter.ConvertFromString(str);
                            break;
                        case "Token Format":
                            Editor.DefaultTokenFormat = (TokenFormat)p.Converter.ConvertFromString(str);
                            break;
                        // "Dynamic Content" matches only if the property set holds an entry by
                        // that name.
                        case "Dynamic Content":
                            Editor.DynamicContent = (bool) p.Converter.ConvertFromString(str);
                            break;
                        case "ObjectWidth":
                            // The value goes through decimal and then float, so "64" gives 64.0
                            // and a fractional text such as "12.5" is also accepted.
                            Object.Width = (float)Convert.ToDecimal(o);
                            break;
                        case "ObjectHeight":
                            Object.Height = (float)Convert.ToDecimal(o);
                            break;
                        case "Fill Type":
                            Object.fill.EffectType = (FillEffect.FillEffectType)p.Converter.ConvertFromString(str);
                            break;
                        case "Fill Direction":
                            Object.fill.EffectDirection = (FillEffect.GradientFillDirection)p.Converter.ConvertFromString(str);
                            break;
                        case "Fill Variant":
                            Object.fill.EffectVariant = Convert.ToInt32(o);
                            break;
                        case "Fill Colors":
                            Object.fill.EffectColorsType = (FillEffect.GradientFillType)p.Converter.ConvertFromString(str);
                            break;
                        case "Fill Color1":
                            Object.fill.Color1 = GetColorValue(o);
                            break;
                        case "Fill Color2":
                            Object.fill.Color2 = GetColorValue(o);
                            break;
                        case "Fill Opacity":
                            // Convert.ToByte accepts 0 to 255; "300" throws an OverflowException
                            // and the opacity stays as it was.
                            Object.Opacity = Convert.ToByte(o);
                            break;
                        case "Shadow":
                            // The string form is used here, and Convert.ToBoolean accepts "True"
                            // or "false" in any case, but "1" throws and the entry is skipped.
                            Object.shadowEnabled= Convert.ToBoolean(str);
                            break;
                        case "Shadow Horizontal Offset":
                            Object.shadow.Offset.X = Convert.ToInt32(o);
                            break;
                        case "Shadow Vertical Offset":
                            Object.shadow.Offset.Y = Convert.ToInt32(o);
                            break;
                        case "Shadow Color":
                            // The file holds no alpha, so the shadow keeps its opacity.
                            Object.shadow.Color = Color.FromArgb(Object.shadow.Opacity, GetColorValue(o));
                            break;
                        case "Outline Color":
                            Object.outline.Color = GetColorValue(o);
                            break;
                        case "Outline Thickness":
                            Object.outline.Thickness = Convert.ToInt32(o);
                            break;
                        case "Duration":
                            // Duration is converted from its text by the converter of the type
                            // GetPropertyType gave it, and the result is unboxed to long.
                            Frame.Length = (long)p.Converter.ConvertFrom(str);
                            break;
                        case "BackColor":
                            Frame.BackColor = GetColorValue(o);
                            break;
                        case "Transition":
                            // Transition is converted from the stored value itself through the
                            // entry's converter.
                            Frame.Transition = (Transitions.TransitionTypes)p.Converter.ConvertFrom(o);
                            break;
                        case "AviInDir":
                            // Directory texts pass through the string converter, so an empty value
                            // in the file leaves an empty directory.
                            dirs.AviInDir = (string)p.Converter.ConvertFrom(o);
                            break;
                        case "AviOutDir":
                            dirs.AviOutDir = (string)p.Converter.ConvertFrom(o);
                            break;
                        case "PicInDir":
                            dirs.PicInDir = (string)p.Converter.ConvertFrom(o);
                            break;
                        case "PicOutDir":
                            dirs.PicOutDir = (string)p.Converter.ConvertFrom(o);
                            break;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Overwrites the value attribute of each add node under configuration/&lt;sectionName&gt;
        /// with the matching property's current value. Every node needs key and value attributes. A
        /// node whose key has no property keeps its template value.
        /// </summary>
        private void RepopulateXmlSection(string sectionName, XmlDocument xmlDoc, PropertyDescriptorCollection props)
        {
            XmlNodeList xNodes = xmlDoc.SelectNodes("configuration/" + sectionName + "/add");
            for (int i = 0; i < xNodes.Count; i++)
            {
                // The collection is looked up by the node's key; no match gives null, and the node
                // is left alone.
                CustomClass.DynamicProperty pC = (CustomClass.DynamicProperty)props[xNodes[i].Attributes["key"].Value];
                if (pC != null)
                {
                    // Colours are written through ColorTranslator.ToHtml so that GetColorValue's
                    // FromHtml can read them back. ToHtml writes no alpha: ARGB(128,255,0,0) is
                    // saved as "#FF0000" and loads as opaque red, except for the shadow, which
                    // reapplies its opacity.
                    if (pC.GetValue(null).GetType() == typeof(Color))
                    {
                        Color c = (Color)pC.GetValue(null);
                        xNodes[i].Attributes["value"].Value = ColorTranslator.ToHtml(c);
                    }
                    else
                        xNodes[i].Attributes["value"].Value = pC.GetValue(null).ToString();
                    // A description is replaced only if it differs from the property's name and
                    // the node already has a description attribute; none is created.
                    if (pC.Description != pC.Name)
                    {
                        if (xNodes[i].Attributes["description"] != null)
                        {
                            xNodes[i].Attributes["description"].Value = pC.Description;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gives the value type for a section and key in the file, or null for any pair not listed,
        /// which makes LoadConfiguration drop that entry. Enum, colour and some numeric types are
        /// read from the runtime types of the current option values, so they always match what
        /// FillProperties registers.
        /// </summary>
        private Type GetPropertyType(string section, string key)
        {
            Type typ = null;
            switch (section)
            {
                case "Sign":
                    switch (key)
                    {
                        case "Width":
                        case "Height":
                            typ = typeof(Int32);
                            break;
                        case "Sign Type":
                            typ = typeof(PixelConfig);
                            break;
                        case "FrameRate":
                            typ = typeof(FrameRates);
                            break;
                    }
                    break;
                case "Editor":
                    switch (key)
                    {
                        case "Zoom":
                        case "Grid X":
                        case "Grid Y":
                            typ = typeof(Int32);
                            break;
                        case "Pixelated":
                        // "Snap To Grid" is typed here, but RetreiveProperties has no case for
                        // that name, so it is loaded without being applied.
                        case "Snap To Grid":
                        case "Snap To Grid On Move":
                        case "Snap To Grid On Resize":
                            typ = typeof(Boolean);
                            break;
                        case "Resize if smaller":
                        case "Resize if bigger":
                            typ = Editor.ImportResizeIfBigger.GetType();
                            break;
                        case "Token Format":
                            typ = Editor.DefaultTokenFormat.GetType();
                            break;
                    }
                    break;
                case "Object":
                    switch (key)
                    {
                        // ObjectWidth and ObjectHeight are typed Int32 here and FillProperties
                        // uses Object.Width's runtime type; RetreiveProperties reads both through
                        // decimal, so both forms are accepted.
                        case "ObjectWidth":
                        case "ObjectHeight":
                        case "Shadow Horizontal Offset":
                        case "Shadow Vertical Offset":
                        case "Fill Variant":
                            typ = typeof(Int32);
                            break;
                        case "Shadow":
                            typ = typeof(Boolean);
                            break;
                        case "Fill Type":
                            typ = Object.fill.EffectType.GetType();
                            break;
                        case "Fill Direction":
                            typ = Object.fill.EffectDirection.GetType();
                            break;
                        case "Fill Colors":
                            typ = Object.fill.EffectColorsType.GetType();
                            break;
                        // All four colour keys share the Color type, so their string values reach
                        // GetColorValue.
                        case "Fill Color1":
                        case "Fill Color2":
                        case "Shadow Color":
                        case "Outline Color":
                            typ = Object.fill.Color1.GetType();
                            break;
                        case "Outline Thickness":
                            typ = Object.outline.Thickness.GetType();
                            break;
                        case "Fill Opacity":
                            typ = Object.Opacity.GetType();
                            break;
                    }
                    break;
                case "Frame":
                    switch (key)
                    {
                        case "BackColor":
                            typ = Frame.BackColor.GetType();
                            break;
                        case "Duration":
                            typ = Frame.Length.GetType();
                            break;
                        case "Transition":
                            typ = typeof(Transitions.TransitionTypes);
                            break;
                    }
                    break;
                case "Directories":
                    switch (key)
                    {
                        case "AviInDir":
                            typ = dirs.AviInDir.GetType();
                            break;
                        case "AviOutDir":
                            typ = dirs.AviOutDir.GetType();
                            break;
                        case "PicInDir":
                            typ = dirs.PicInDir.GetType();
                            break;
                        case "PicOutDir":
                            typ = dirs.PicOutDir.GetType();
                            break;
                    }
                    break;
            }
            return typ;
        }

        /// <summary>
        /// Resets texture, image and video fills to SolidColor, since the file can't hold their
        /// content; other fill types are left as they are.
        /// </summary>
        public void FixFillEffect()
        {
            switch (Object.fill.EffectType)
            {
                case FillEffect.FillEffectType.Texture:
                case FillEffect.FillEffectType.Image:
                    Object.fill.Texture = null;
                    Object.fill.EffectType = FillEffect.FillEffectType.SolidColor;
                    break;
                case FillEffect.FillEffectType.Video:
                    // Empties the video's MyBm before the Video reference is dropped.
                    Object.fill.Video.MyBm.ClearAll();
                    Object.fill.Video = null;
                    Object.fill.EffectType = FillEffect.FillEffectType.SolidColor;
                    break;
            }
        }
        /// <summary>
        /// Loads the configuration file into the options. Any failure, such as a missing file or
        /// bad XML, is swallowed; if LoadConfiguration throws, nothing is applied and every option
        /// keeps its current value.
        /// </summary>
        public void LoadOptions()
        {
            CustomClass opts = null;
            try
            {
                // LoadConfiguration must finish before anything is applied, and FixFillEffect runs
                // after RetreiveProperties so that a loaded Texture, Image or Video fill type
                // never stays active.
                opts = LoadConfiguration();
                RetreiveProperties(opts);
                FixFillEffect();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a property set from the configuration file. For each child of the root, it reads
        /// that section's add nodes; each node with key and value attributes whose type
        /// GetPropertyType knows becomes a property with a string value and that type. Errors go to
        /// the caller.
        /// </summary>
        public CustomClass LoadConfiguration()
        {
            CustomClass opts = new CustomClass();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(configurationFile);
                // Without a root "configuration" element, xSection is null and the load throws.
                XmlNode xSection = xmlDoc.SelectSingleNode("configuration");
                XmlNodeList xSectionNodes = xSection.ChildNodes;
                for (int i = 0; i < xSectionNodes.Count; i++)
                {
                    // The configSections child holds section elements rather than add nodes, so it
                    // adds nothing.
                    XmlNodeList xNodes = xmlDoc.SelectNodes("configuration/" + xSectionNodes[i].Name + "/add");
                    if (xNodes.Count != 0 && xNodes != null)
                    {
                        for (int y = 0; y < xNodes.Count; y++)
                        {
                            XmlAttribute xKey = xNodes[y].Attributes["key"];
                            XmlAttribute xValue = xNodes[y].Attributes["value"];
                            XmlAttribute xDescription = xNodes[y].Attributes["description"];
                            if (xKey != null && xValue != null)
                            {
                                Type t = GetPropertyType(xSectionNodes[i].Name, xKey.Value);
                                // An entry with an unknown section or key is skipped. A known one
                                // is added with its value still as text and RetreiveProperties
                                // converts it; that entry also needs a description attribute,
                                // since it is read without a check.
                                if (t != null)
                                    opts.AddProperty(xKey.Value.ToString(), xValue.Value.ToString(), xDescription.Value.ToString(), xSectionNodes[i].Name, t, false, false);
                            }
                        }
                    }
                }
                xmlDoc= null;
            }
            catch (Exception x) { throw x; }
            return opts;
        }
        /// <summary>
        /// Writes the current options to the configuration file, replacing its contents. Only the
        /// Sign, Editor, Object, Frame and Directories values are written; the palette and effects
        /// groups, copied by Assign, are not.
        /// </summary>
        public void SaveConfiguration()
        {
        // FixFillEffect runs on the live options, not on a copy, so saving also resets a texture,
        // image or video fill in the running program to solid colour.
        FixFillEffect();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Fixed template that sets which keys the file holds, in which section, and their
                // default values; each key also needs an entry in FillProperties to get the
                // current value. The template lists "Shadow" twice, and both entries receive the
                // same value.
                string s = @"<?xml version='1.0' encoding='utf-8' ?>
                <configuration>
	                <configSections>
		                <section name='Sign' type='Sign, Sign'/>
		                <section name='Editor' type='Editor, Editor'/>
		                <section name='Object' type='Object, Object'/>
		                <section name='Frame' type='Frame, Frame'/>
	                </configSections>
                	<Sign>
		                <add key='Width' value='128' description='Sign Width'/>
		                <add key='Height' value='48' description='Sign Height'/>
		                <add key='Sign Type' value='RGB' description='Sign Color Configuration'/>		
		                <add key='FrameRate' value='fps30' description='Sign Playback Frame Rate'/>		
	                </Sign>
                	<Editor>
		                <add key='Zoom' value='1' description='Editor Zoom'/>
		                <add key='Pixelated' value='True' description='Editor Pixelated View'/>
		                <add key='Grid X' value='4' description='Snap To Grid Vertical Value'/>		
		                <add key='Grid Y' value='4' description='Snap To Grid Horizontal Value'/>
		                <add key='Resize if smaller' value='OriginalSize' description='Resize if smaller'/>
		                <add key='Resize if bigger' value='Zoom' description='Resize if bigger'/>
		                <add key='Snap To Grid On Move' value='false' description='Snap To Grid On Move'/>
		                <add key='Snap To Grid On Resize' value='false' description='Snap To Grid On Resize'/>
		                <add key='Token Format' value='Text' description='Token Format'/>
	                </Editor>
                	<Frame>
		                <add key='Duration' value='5000' description='Frame Duration in miliseconds'/>
		                <add key='BackColor' value='0,0,0,0' description='Frame Background Color'/>
		                <add key='Transition' value='None' description='Frame Transition'/>		
	                </Frame>
                	<Object>
		                <add key='ObjectWidth' value='64' description='Default Width'/>
		                <add key='ObjectHeight' value='16' description='Default Height'/>
		                <add key='Fill Type' value='SolidColor' description='Object Fill Effect Type'/>
		                <add key='Fill Direction' value='0' description='Object Fill Direction'/>		
		                <add key='Fill Variant' value='0' description='Object Fill Variant'/>		

                        <add key='Fill Colors' value='0' description='Object Fill Effect Type'/>		
                        <add key='Fill Color1' value='0,0,0,0' description='Object Fill Effect Color1'/>		
                        <add key='Fill Color2' value='0,0,0,0' description='Object Fill Effect Color2'/>		
                        <add key='Fill Opacity' value='255' description='Object Fill Opacity'/>		
                        <add key='Shadow' value='false' description='Apply Shadow'/>		

                        <add key='Shadow' value='false' description='Apply Shadow'/>		
                        <add key='Shadow Horizontal Offset' value='2' description='Shadow Horizontal Offset'/>		
                        <add key='Shadow Vertical Offset' value='2' description='Shadow Vertical Offset'/>		
                        <add key='Shadow Color' value='0,0,0,0' description='Shadow Color'/>
                        <add key='Outline Color' value='0,0,0,0' description='Outline Color'/>		
                        <add key='Outline Thickness' value='0' description='Outline Thickness'/>		
                    </Object>
                	<Directories>
		                <add key='AviInDir' value='' description='Avi Import Directory'/>
		                <add key='AviOutDir' value='' description='Avi Export Directory'/>
		                <add key='PicInDir' value='' description='Image Import Directory'/>
		                <add key='PicOutDir' value='' description='Image Export Directory'/>
	                </Directories>

                </configuration>";
                // The template is parsed first so that RepopulateXmlSection can select and edit
                // its add nodes.
                xmlDoc.LoadXml(s);
                // The property set is then rebuilt from the current options, and the collection
                // read back from it supplies the values by key.
                this.prop.GetProperties().Clear();
                FillProperties();
                PropertyDescriptorCollection props=  this.prop.GetProperties();
                // The five sections are filled one after another from the same collection, and a
                // template section that isn't named here keeps its default values.
                RepopulateXmlSection("Sign", xmlDoc, props);
                RepopulateXmlSection("Editor", xmlDoc, props);
                RepopulateXmlSection("Object", xmlDoc, props);
                RepopulateXmlSection("Frame", xmlDoc, props);
                RepopulateXmlSection("Directories", xmlDoc, props);
                // The document is saved to `configurationFile`, replacing any earlier file there;
                // errors go to the caller.
                xmlDoc.Save(configurationFile);
            }
            catch (Exception x) { throw x; }
        }
    }
}
