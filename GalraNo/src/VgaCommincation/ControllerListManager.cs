/*
 * Keeps an in-memory tree of controllers, some at the top level and some one level down inside
 * groups, and moves it to and from the controller XML file named in GalraNoSettings and a schedule
 * file per controller. Each Load method clears the list and parses the root's children through
 * ReadCtrlInfoFromXMLNode. It reads any schedule file that exists and wraps each ControllerInfo in
 * a node class chosen for its view. The find and ID-generating methods search this same list, and
 * ReadCtrlInfoFromXMLNode relies on them while a load is still filling it. SaveControllerList
 * reassigns every SchedulePath before writing the XML, and SaveScheduleForAllControllers writes to
 * whatever path is current, so calling them in that order keeps the XML and the schedule files in
 * step.
 */
using System;
using System.Collections.Generic;
using DevComponents.AdvTree;
using GalraNo.Scheduler;
using System.IO;
using System.Xml;
using System.Drawing;

namespace GalraNo.VgaCommincation
{
    public class ControllerListManager
    {
        /// <summary>
        /// The one list behind ControllerNodeList; its entries are ControllerNode or GroupNode
        /// objects, and the searches and saves pass over any other Node type.
        /// </summary>
        private List<Node> ControllerTreeNodes;

        /// <summary>
        /// Hands out the list itself, so callers that add or remove nodes change what the find and
        /// save methods see; setting it swaps the list those methods work on.
        /// </summary>
        public List<Node> ControllerNodeList
        {
            get { return ControllerTreeNodes; }
            set { ControllerTreeNodes = value; }
        }


        public ControllerListManager()
        {
            // Starts empty, so the find methods return null and SaveControllerList writes an empty
            // root until a loader or the setter fills it.
            ControllerTreeNodes = new List<Node>();
        }

        /// <summary>
        /// Returns the first controller whose Info.ID equals id, checking top-level controllers and
        /// the direct children of each group in list order; deeper nesting is not searched, and
        /// null means no match. During a load it sees only nodes already added, which leaves out
        /// the children of the group still being built.
        /// </summary>
        public ControllerNode FindNodeByID(Int32 id)
        {
            foreach (Node n in ControllerNodeList)
            {
                if (n is ControllerNode)
                {
                    ControllerNode cn = (ControllerNode)n;
                    if (cn.Info.ID.Equals(id))
                        return cn;
                }else if (n is GroupNode)
                {
                    GroupNode gn = (GroupNode)n;
                    foreach (Node ggn in gn.Nodes)
                    {
                        if (ggn is ControllerNode)
                        {
                            ControllerNode cn = (ControllerNode)ggn;
                            if (cn.Info.ID.Equals(id))
                                return cn;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Walks the top-level entries in order: a controller is returned as is, a group yields
        /// its first child, and an empty group is passed over. An empty list gives null.
        /// </summary>
        public ControllerNode FindFirstController()
        { 
            foreach (Node first in ControllerNodeList)
            {
                if (first is ControllerNode)
                {
                    return (ControllerNode)first;
                }
                else if (first is GroupNode)
                {
                    GroupNode gn = (GroupNode)first;
                    if (gn.Nodes.Count>0)
                    {
                        return (ControllerNode) gn.Nodes[0];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on ID only, in the same order and depth as FindNodeByID, so a different
        /// ControllerInfo object with an equal ID finds the existing node; a null info throws once
        /// the first controller is reached.
        /// </summary>
        public ControllerNode FindNodeByControllerInfo(ControllerInfo info)
        {
            foreach (Node n in ControllerNodeList)
            {
                if (n is ControllerNode)
                {
                    ControllerNode cn = (ControllerNode)n;
                    if (info.ID==cn.Info.ID)
                        return cn;
                }
                else if (n is GroupNode)
                {
                    GroupNode gn = (GroupNode)n;
                    foreach (Node ggn in gn.Nodes)
                    {
                        if (ggn is ControllerNode)
                        {
                            ControllerNode cn = (ControllerNode)ggn;
                            if (info.ID==cn.Info.ID)
                                return cn;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the list with ControllerNodeDetail entries. A missing XML file leaves the list
        /// empty. An exception outside the per-schedule try, such as malformed XML or a Group
        /// element without GroupName, is written to the console and ends the loop, keeping the
        /// nodes added so far.
        /// </summary>
        public void LoadControllerListDetail()
        {
            Console.WriteLine("Load Controller List with Details");
            this.ControllerTreeNodes.Clear();
            if (!File.Exists(GalraNoSettings.ControllerInfoXML))
                return;
            try
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver stops XmlDocument from fetching external resources such as DTDs
                // or entities that the file refers to.
                doc.XmlResolver = null;
                doc.Load(GalraNoSettings.ControllerInfoXML);
                // Only direct children of the root are walked; Group and Controller elements are
                // handled, and anything else, including comments and whitespace, is passed over.
                XmlNodeList nodeList = doc.DocumentElement.ChildNodes;

                //loop throw all nodes and add them; put them under group if thier parent is group node
                foreach (XmlNode node in nodeList)
                {
                    if (node.Name == "Group" && node.NodeType == XmlNodeType.Element)
                    {
                        // Attributes gives null for a missing GroupName, so reading .Value throws
                        // and the outer catch ends the whole load.
                        GroupNode gNode = new GroupNode(node.Attributes["GroupName"].Value);
                        // Overrides the unselectable setting made in the GroupNode constructor;
                        // the other loaders keep groups unselectable.
                        gNode.Selectable = true;
                        //nodes belongs to this node group
                        foreach (XmlNode ctrlNode in node.ChildNodes)
                        {
                            if (ctrlNode.NodeType == XmlNodeType.Element && ctrlNode.Name == "Controller")
                            {
                                ControllerInfo info = ReadCtrlInfoFromXMLNode((XmlElement)ctrlNode);
                                // A null info means the Controller element could not be read, so
                                // it is left out of the tree and the load goes on with the next
                                // element.
                                if (info != null)
                                {
                                    // A controller without a schedule file keeps whatever Schedule
                                    // its ControllerInfo already had; File.Exists answers false
                                    // for a null or empty path instead of throwing.
                                    if (File.Exists(info.SchedulePath))
                                    {
                                        using (FileStream fs = new FileStream(info.SchedulePath, FileMode.Open, FileAccess.Read))
                                        {
                                            try
                                            {
                                                // The collection is assigned before reading, so if
                                                // fromStream throws, the node is still added with
                                                // this collection as it stood at the failure.
                                                info.Schedule = new ScheduleCollection("");
                                                info.Schedule.fromStream(fs);
                                            }
                                            catch (Exception ex)
                                            {
                                                Console.WriteLine(ex.Message);
                                                Console.WriteLine(ex.StackTrace);
                                            }
                                        }
                                    }

                                    ControllerNode cNode = new ControllerNodeDetail(info);
                                    gNode.Nodes.Add(cNode);
                                }
                            }
                        }
                        // The group joins the list only after all its children are read, so
                        // FindNodeByID calls made meanwhile cannot see them;
                        // ReadCtrlInfoFromXMLNode covers this with SiblingHasID.
                        ControllerTreeNodes.Add(gNode);
                    }
                    else if (node.NodeType == XmlNodeType.Element && node.Name == "Controller")
                    {
                        ControllerInfo info = this.ReadCtrlInfoFromXMLNode((XmlElement)node);

                        if (info != null)
                        {
                            if (File.Exists(info.SchedulePath))
                            {
                                using (FileStream fs = new FileStream(info.SchedulePath, FileMode.Open, FileAccess.Read))
                                {
                                    try
                                    {
                                        info.Schedule = new ScheduleCollection("");
                                        info.Schedule.fromStream(fs);
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine(ex.Message);
                                        Console.WriteLine(ex.StackTrace);
                                    }
                                }
                            }

                            ControllerNode cNode = new ControllerNodeDetail(info);

                            ControllerTreeNodes.Add(cNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }


        /// <summary>
        /// Same parsing as LoadControllerListWithSchedule. It assigns a new list instead of
        /// clearing the old one, so a list obtained earlier from ControllerNodeList keeps its
        /// previous nodes while the manager moves on to the new one. Outer failures go to the event
        /// log rather than the console.
        /// </summary>
        public void UpdataeControllerListWithSchedule()
        {
            Console.WriteLine("Load Controller List with schedule");
            this.ControllerTreeNodes = new List<Node>();
            if (!File.Exists(GalraNoSettings.ControllerInfoXML))
                return;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(GalraNoSettings.ControllerInfoXML);
                XmlNodeList nodeList = doc.DocumentElement.ChildNodes;

                //loop throw all nodes and add them; put them under group if thier parent is group node
                foreach (XmlNode node in nodeList)
                {
                    if (node.Name == "Group" && node.NodeType == XmlNodeType.Element)
                    {
                        GroupNode gNode = new GroupNode(node.Attributes["GroupName"].Value);
                        //nodes belongs to this node group
                        foreach (XmlNode ctrlNode in node.ChildNodes)
                        {
                            if (ctrlNode.NodeType == XmlNodeType.Element && ctrlNode.Name == "Controller")
                            {
                                ControllerInfo info = ReadCtrlInfoFromXMLNode((XmlElement)ctrlNode);
                                if (info != null)
                                {
                                    if (File.Exists(info.SchedulePath))
                                    {
                                        using (FileStream fs = new FileStream(info.SchedulePath, FileMode.Open, FileAccess.Read))
                                        {
                                            try
                                            {
                                                info.Schedule = new ScheduleCollection("");
                                                info.Schedule.fromStream(fs);
                                            }
                                            catch (Exception ex)
                                            {
                                                Console.WriteLine(ex.Message);
                                                Console.WriteLine(ex.StackTrace);
                                            }
                                        }
                                    }

                                    // The sync icon this node shows comes from the ScheduleSynced
                                    // attribute read from the XML, not from whether the schedule
                                    // file above loaded.
                                    ControllerNodeSimple cNode = new ControllerNodeSimple(info);
                                    gNode.Nodes.Add(cNode);
                                }
                            }
                        }
                        ControllerTreeNodes.Add(gNode);
                    }
                    else if (node.NodeType == XmlNodeType.Element && node.Name == "Controller")
                    {
                        ControllerInfo info = this.ReadCtrlInfoFromXMLNode((XmlElement)node);

                        if (info != null)
                        {
                            if (File.Exists(info.SchedulePath))
                            {
                                using (FileStream fs = new FileStream(info.SchedulePath, FileMode.Open, FileAccess.Read))
                                {
                                    try
                                    {
                                        info.Schedule = new ScheduleCollection("");
                                        info.Schedule.fromStream(fs);
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine(ex.Message);
                                        Console.WriteLine(ex.StackTrace);
                                    }
                                }
                            }

                            ControllerNodeSimple cNode = new ControllerNodeSimple(info);

                            ControllerTreeNodes.Add(cNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GalraNo.EventLog.EventLogManager.AddNewLog(new GalraNo.EventLog.EventLogItem(ex.Message, GalraNo.EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
            }
        }


        /// <summary>
        /// Clears the list in place and fills it with ControllerNodeSimple nodes, whose Update
        /// method refreshes their status and sync icons; outer failures go to the event log.
        /// </summary>
        public void LoadControllerListWithSchedule()
        {
            Console.WriteLine("Load Controller List with schedule");
            this.ControllerTreeNodes.Clear();
            if (!File.Exists(GalraNoSettings.ControllerInfoXML))
                return;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(GalraNoSettings.ControllerInfoXML);
                XmlNodeList nodeList = doc.DocumentElement.ChildNodes;

                //loop throw all nodes and add them; put them under group if thier parent is group node
                foreach (XmlNode node in nodeList)
                {
                    if (node.Name == "Group" && node.NodeType == XmlNodeType.Element)
                    {
                        GroupNode gNode = new GroupNode(node.Attributes["GroupName"].Value);
                        //nodes belongs to this node group
                        foreach (XmlNode ctrlNode in node.ChildNodes)
                        {
                            if (ctrlNode.NodeType == XmlNodeType.Element && ctrlNode.Name == "Controller")
                            {
                                ControllerInfo info = ReadCtrlInfoFromXMLNode((XmlElement)ctrlNode);
                                if (info != null)
                                {
                                    if (File.Exists(info.SchedulePath))
                                    {
                                        using (FileStream fs = new FileStream(info.SchedulePath, FileMode.Open, FileAccess.Read))
                                        {
                                            try
                                            {
                                                info.Schedule = new ScheduleCollection("");
                                                info.Schedule.fromStream(fs);
                                            }
                                            catch (Exception ex)
                                            {
                                                Console.WriteLine(ex.Message);
                                                Console.WriteLine(ex.StackTrace);
                                            }
                                        }
                                    }

                                    ControllerNodeSimple cNode = new ControllerNodeSimple(info);
                                    gNode.Nodes.Add(cNode);
                                }
                            }
                        }
                        ControllerTreeNodes.Add(gNode);
                    }
                    else if (node.NodeType == XmlNodeType.Element && node.Name == "Controller")
                    {
                        ControllerInfo info = this.ReadCtrlInfoFromXMLNode((XmlElement)node);

                        if (info != null)
                        {
                            if (File.Exists(info.SchedulePath))
                            {
                                using (FileStream fs = new FileStream(info.SchedulePath, FileMode.Open, FileAccess.Read))
                                {
                                    try
                                    {
                                        info.Schedule = new ScheduleCollection("");
                                        info.Schedule.fromStream(fs);
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine(ex.Message);
                                        Console.WriteLine(ex.StackTrace);
                                    }
                                }
                            }

                            ControllerNodeSimple cNode = new ControllerNodeSimple(info);

                            ControllerTreeNodes.Add(cNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GalraNo.EventLog.EventLogManager.AddNewLog(new GalraNo.EventLog.EventLogItem(ex.Message, GalraNo.EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
            }
        }


        /// <summary>
        /// Fills the list with ControllerNodeCheckBox nodes that show each controller's position
        /// and size. Schedule read failures for controllers inside a group go to the event log,
        /// those for top-level controllers to the console, and outer failures to the console.
        /// </summary>
        public void LoadControllerListCheckBox()
        {
            Console.WriteLine("Load Controller List with Check Boxes");
            this.ControllerTreeNodes.Clear();
            if (!File.Exists(GalraNoSettings.ControllerInfoXML))
                return;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(GalraNoSettings.ControllerInfoXML);
                XmlNodeList nodeList = doc.DocumentElement.ChildNodes;

                //loop throw all nodes and add them; put them under group if thier parent is group node
                foreach (XmlNode node in nodeList)
                {
                    if (node.Name == "Group" && node.NodeType == XmlNodeType.Element)
                    {
                        GroupNode gNode = new GroupNode(node.Attributes["GroupName"].Value);
                        //nodes belongs to this node group
                        foreach (XmlNode ctrlNode in node.ChildNodes)
                        {
                            if (ctrlNode.NodeType == XmlNodeType.Element && ctrlNode.Name == "Controller")
                            {
                                ControllerInfo info = ReadCtrlInfoFromXMLNode((XmlElement)ctrlNode);
                                if (info != null)
                                {
                                    if (File.Exists(info.SchedulePath))
                                    {
                                        using (FileStream fs = new FileStream(info.SchedulePath, FileMode.Open, FileAccess.Read))
                                        {
                                            try
                                            {
                                                info.Schedule = new ScheduleCollection("");
                                                info.Schedule.fromStream(fs);
                                            }
                                            catch (Exception ex)
                                            {
                                                GalraNo.EventLog.EventLogManager.AddNewLog(new GalraNo.EventLog.EventLogItem(ex.Message, GalraNo.EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                                            }
                                        }
                                    }

                                    ControllerNode cNode = new ControllerNodeCheckBox(info);
                                    gNode.Nodes.Add(cNode);
                                }
                            }
                        }
                        ControllerTreeNodes.Add(gNode);
                    }
                    else if (node.NodeType == XmlNodeType.Element && node.Name == "Controller")
                    {
                        ControllerInfo info = this.ReadCtrlInfoFromXMLNode((XmlElement)node);

                        if (info != null)
                        {
                            if (File.Exists(info.SchedulePath))
                            {
                                using (FileStream fs = new FileStream(info.SchedulePath, FileMode.Open, FileAccess.Read))
                                {
                                    try
                                    {
                                        info.Schedule = new ScheduleCollection("");
                                        info.Schedule.fromStream(fs);
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine(ex.Message);
                                        Console.WriteLine(ex.StackTrace);
                                    }
                                }
                            }

                            ControllerNode cNode = new ControllerNodeCheckBox(info);

                            ControllerTreeNodes.Add(cNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }
        /// <summary>
        /// Same parsing again, producing base ControllerNode entries that carry only the name and
        /// icon.
        /// </summary>
        public void LoadControllerList()
        {
            Console.WriteLine("Load Controller List");
            this.ControllerTreeNodes.Clear();
            if (!File.Exists(GalraNoSettings.ControllerInfoXML))
                return;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(GalraNoSettings.ControllerInfoXML);
                XmlNodeList nodeList = doc.DocumentElement.ChildNodes;

                //loop throw all nodes and add them; put them under group if thier parent is group node
                foreach (XmlNode node in nodeList)
                {
                    if (node.Name == "Group" && node.NodeType == XmlNodeType.Element)
                    {
                        GroupNode gNode = new GroupNode(node.Attributes["GroupName"].Value);
                        //nodes belongs to this node group
                        foreach (XmlNode ctrlNode in node.ChildNodes)
                        {
                            if (ctrlNode.NodeType == XmlNodeType.Element && ctrlNode.Name == "Controller")
                            {
                                ControllerInfo info = ReadCtrlInfoFromXMLNode((XmlElement)ctrlNode);
                                if (info != null)
                                {
                                    if (File.Exists(info.SchedulePath))
                                    {
                                        using (FileStream fs = new FileStream(info.SchedulePath, FileMode.Open, FileAccess.Read))
                                        {
                                            try
                                            {
                                                info.Schedule = new ScheduleCollection("");
                                                info.Schedule.fromStream(fs);
                                            }
                                            catch (Exception ex)
                                            {
                                                Console.WriteLine(ex.Message);
                                                Console.WriteLine(ex.StackTrace);
                                            }
                                        }
                                    }

                                    ControllerNode cNode = new ControllerNode(info);
                                    gNode.Nodes.Add(cNode);
                                }
                            }
                        }
                        ControllerTreeNodes.Add(gNode);
                    }
                    else if (node.NodeType == XmlNodeType.Element && node.Name == "Controller")
                    {
                        ControllerInfo info = this.ReadCtrlInfoFromXMLNode((XmlElement)node);

                        if (info != null)
                        {
                            if (File.Exists(info.SchedulePath))
                            {
                                using (FileStream fs = new FileStream(info.SchedulePath, FileMode.Open, FileAccess.Read))
                                {
                                    try
                                    {
                                        info.Schedule = new ScheduleCollection("");
                                        info.Schedule.fromStream(fs);
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine(ex.Message);
                                        Console.WriteLine(ex.StackTrace);
                                    }
                                }
                            }

                            ControllerNode cNode = new ControllerNode(info);

                            ControllerTreeNodes.Add(cNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }
        /// <summary>
        /// Builds a ControllerInfo from one Controller element, or returns null when reading fails
        /// before the object is created; the exception goes to the console. An element without a
        /// usable ID gets one, written back into the element; this changes only the in-memory
        /// document, since the loaders never save it.
        /// </summary>
        private ControllerInfo ReadCtrlInfoFromXMLNode(XmlElement xmlnode)
        {
            ControllerInfo ctrl = null;
            try
            {
                // Port, X, Y, W, H, Name, IP, Pass and ScheduleSynced are read with no presence
                // check, so a missing one makes .Value throw. Failures before ctrl is built give
                // null, while a missing ScheduleSynced is caught after it, and the info comes back
                // with ScheduleSynced and Description not set here.
                int port;
                // A present but unparsable value falls back to a default: port 8331, position 0,0,
                // size 96x48.
                if (!int.TryParse(xmlnode.Attributes["Port"].Value, out port)) port = 8331;
                int x;
                if (!int.TryParse(xmlnode.Attributes["X"].Value, out x)) x = 0;
                Int32 y;
                if (!Int32.TryParse(xmlnode.Attributes["Y"].Value, out y)) y = 0;
                Int32 w;
                if (!Int32.TryParse(xmlnode.Attributes["W"].Value, out w)) w = 96;
                Int32 h;
                if (!Int32.TryParse(xmlnode.Attributes["H"].Value, out h)) h = 48;

                // -1 marks both a missing and an unparsable ID, so either case takes the
                // generation branch below; an explicit ID of -1 in the file does too.
                int id=-1;
                if (xmlnode.HasAttribute("ID"))
                    if (!int.TryParse(xmlnode.Attributes["ID"].Value, out id)) id = -1;
                if (id == -1)
                {
                    // Starts from the lowest ID free in the list, then steps past IDs held by
                    // earlier sibling elements, whose nodes may not be in the list yet. Example:
                    // an empty list and a group with two Controller elements without ID. The first
                    // gets 1 and has ID="1" written. For the second, GenerateNewControllerID again
                    // gives 1 because the group isn't listed, SiblingHasID sees 1 on the first, so
                    // it gets 2.
                    id = this.GenerateNewControllerID();
                    while (FindNodeByID(id) != null || SiblingHasID(xmlnode, id))
                        id++;
                    // Writing the ID back is what lets SiblingHasID recognise it for the siblings
                    // read after this one.
                    xmlnode.SetAttribute("ID", id.ToString());
                }
                // Position and size are both carried as Point values, size as (W, H), and the
                // status starts as Unknown.
                ctrl = new ControllerInfo(id, xmlnode.Attributes["Name"].Value, xmlnode.Attributes["IP"].Value, port,
                    new Point(x, y), new Point(w, h), ControllerInfo.ControllerStatus.Unknown, xmlnode.Attributes["Pass"].Value, 0);
                // These attributes are optional; when one is absent, the matching property keeps
                // the value ControllerInfo gave it.
                if (xmlnode.Attributes["PhoneNumber"] != null)
                    ctrl.PhoneNum = xmlnode.Attributes["PhoneNumber"].Value;
                if (xmlnode.Attributes["Extension"] != null)
                    ctrl.PhoneExt = xmlnode.Attributes["Extension"].Value;
                if (xmlnode.Attributes["Address"] != null)
                    ctrl.Address = xmlnode.Attributes["Address"].Value;
                if (xmlnode.Attributes["SchedulePath"] != null)
                    ctrl.SchedulePath = xmlnode.Attributes["SchedulePath"].Value;
                if (xmlnode.HasAttribute("FTPServer"))
                    ctrl.FTPServer = xmlnode.Attributes["FTPServer"].Value;
                if (xmlnode.HasAttribute("FTPUsername"))
                    ctrl.FTPUsername = xmlnode.Attributes["FTPUsername"].Value;
                if (xmlnode.HasAttribute("FTPPassword"))
                    ctrl.FTPPassword = xmlnode.Attributes["FTPPassword"].Value;
                if (xmlnode.HasAttribute("FTPTargetDir"))
                    ctrl.FTPTargetDir = xmlnode.Attributes["FTPTargetDir"].Value;
                if (xmlnode.HasAttribute("FTPSignName"))
                    ctrl.FTPSignName = xmlnode.Attributes["FTPSignName"].Value;
                Boolean ss = false;
                // TryParse leaves ss false when the text is not a boolean; it accepts the "True"
                // or "False" that WriteCtrlInfoToXMLNode writes, ignoring case.
                Boolean.TryParse(xmlnode.Attributes["ScheduleSynced"].Value, out ss);
                ctrl.ScheduleSynced = ss;
                // InnerText gathers all the text inside the element, which is where
                // WriteCtrlInfoToXMLNode stores the description.
                ctrl.Description = xmlnode.InnerText;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            return ctrl;
        }

        /// <summary>
        /// Scans only the siblings before xmlnode, comparing each one's ID attribute as text with
        /// id; elements without ID give an empty string and never match. Because the comparison is
        /// textual, id 7 matches "7" but not "07". Later siblings are not examined.
        /// </summary>
        private static Boolean SiblingHasID(XmlElement xmlnode, int id)
        {
            for (XmlNode n = xmlnode.PreviousSibling; n != null; n = n.PreviousSibling)
            {
                XmlElement e = n as XmlElement;
                if (e != null && e.GetAttribute("ID") == id.ToString())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Writes every ControllerInfo field under the attribute names ReadCtrlInfoFromXMLNode
        /// reads, ID included, so a saved controller keeps its ID on the next load instead of
        /// getting a generated one. Returns false after logging to the console if any step throws;
        /// attributes set before the failure stay on the element.
        /// </summary>
        private Boolean WriteCtrlInfoToXMLNode(XmlElement element, ControllerInfo ctrl)
        {
            try
            {
                element.SetAttribute("ID",ctrl.ID.ToString());
                element.SetAttribute("Name", ctrl.Name);
                element.SetAttribute("IP", ctrl.IPAddr);
                element.SetAttribute("Port", ctrl.Port.ToString());
                element.SetAttribute("X", ctrl.Position.X.ToString());
                element.SetAttribute("Y", ctrl.Position.Y.ToString());
                element.SetAttribute("W", ctrl.Size.X.ToString());
                element.SetAttribute("H", ctrl.Size.Y.ToString());
                element.SetAttribute("Pass", ctrl.AccessCode);
                element.SetAttribute("FTPServer", ctrl.FTPServer);
                element.SetAttribute("FTPUsername", ctrl.FTPUsername);
                element.SetAttribute("FTPPassword", ctrl.FTPPassword);
                element.SetAttribute("FTPTargetDir", ctrl.FTPTargetDir);
                element.SetAttribute("FTPSignName", ctrl.FTPSignName);
                element.SetAttribute("PhoneNumber", ctrl.PhoneNum);
                element.SetAttribute("Extension", ctrl.PhoneExt);
                element.SetAttribute("Address", ctrl.Address);
                element.SetAttribute("SchedulePath", ctrl.SchedulePath);
                element.SetAttribute("ScheduleSynced", ctrl.ScheduleSynced.ToString());
                element.InnerText = ctrl.Description;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes each controller's schedule, top level and one group level deep, to its current
        /// SchedulePath, creating or overwriting the file. Nothing is caught here, so a null
        /// Schedule, an unusable path or a write error reaches the caller, and the controllers
        /// after it are not written.
        /// </summary>
        public void SaveScheduleForAllControllers()
        {
            for (Int32 i = 0; i < this.ControllerTreeNodes.Count; i++)
            {
                if (this.ControllerTreeNodes[i] is ControllerNode)
                {
                    ControllerNode ctrlNode = (ControllerNode)this.ControllerTreeNodes[i];
                    using (FileStream fs = new FileStream(ctrlNode.Info.SchedulePath, FileMode.Create,
                                FileAccess.Write))
                    {
                        fs.SetLength(0);
                        ctrlNode.Info.Schedule.toStream(fs);
                    }
                }
                else if (this.ControllerTreeNodes[i] is GroupNode)
                {
                    GroupNode groupNode = (GroupNode)this.ControllerTreeNodes[i];
                    foreach (Node singleNode in groupNode.Nodes)
                    {
                        if (singleNode is ControllerNode)
                        {
                            ControllerNode ctrlNode = (ControllerNode)singleNode;
                            using (FileStream fs = new FileStream(ctrlNode.Info.SchedulePath, FileMode.Create,
                                FileAccess.Write))
                            {
                                fs.SetLength(0);
                                ctrlNode.Info.Schedule.toStream(fs);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Replaces the controller XML with the current tree: a ControllerList root holding
        /// top-level Controller elements and Group elements in list order, each group's controllers
        /// inside it. It also reassigns every controller's SchedulePath, so schedules saved
        /// afterwards land at the paths the XML now records.
        /// </summary>
        public void SaveControllerList()
        {
            if (File.Exists(GalraNoSettings.ControllerInfoXML))
                File.Delete(GalraNoSettings.ControllerInfoXML);
            XmlDocument doc = new XmlDocument();
            //create declaretok
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            //create root nodek
            XmlElement root = doc.CreateElement("ControllerList");
            //insert them
            doc.InsertBefore(dec, doc.DocumentElement);
            // With DocumentElement still null, InsertBefore placed the declaration as the only
            // child; appending the root after it keeps the declaration first, as XML requires.
            doc.AppendChild(root);
            //write controller nodes
            for (int i = 0; i < ControllerTreeNodes.Count; i++)
            {
                if (ControllerTreeNodes[i] is ControllerNode)
                {
                    ControllerNode ctrlNode = (ControllerNode)ControllerTreeNodes[i];
                    XmlElement el = doc.CreateElement("Controller");
                    // Example: ID 7 gives SettingsDirectory followed directly by "sche7.sav"; the
                    // parts are joined by plain concatenation with no separator added, and this
                    // path is what the next line writes to the XML.
                    ctrlNode.Info.SchedulePath = GalraNoSettings.SettingsDirectory + "sche" + ctrlNode.Info.ID + ".sav";
                    WriteCtrlInfoToXMLNode(el, ctrlNode.Info);
                    root.AppendChild(el);
                }
                else if (ControllerTreeNodes[i] is GroupNode)
                {
                    GroupNode groupNode = (GroupNode)ControllerTreeNodes[i];
                    XmlElement el = doc.CreateElement("Group");
                    // Only the ControllerNode children of a group are written; a group without any
                    // still becomes an empty Group element, which loads back as an empty group.
                    el.SetAttribute("GroupName", groupNode.Name);
                    foreach (Node singleNode in groupNode.Nodes)
                    {
                        if (singleNode is ControllerNode)
                        {
                            ControllerNode ctrlNode = (ControllerNode)singleNode;
                            XmlElement ctrlEl = doc.CreateElement("Controller");
                            ctrlNode.Info.SchedulePath = GalraNoSettings.SettingsDirectory + "sche" + ctrlNode.Info.ID + ".sav";
                            WriteCtrlInfoToXMLNode(ctrlEl, ctrlNode.Info);
                            el.AppendChild(ctrlEl);
                        }
                    }
                    root.AppendChild(el);
                }
            }
            doc.Save(GalraNoSettings.ControllerInfoXML);
        }
        /// <summary>
        /// Returns a ControllerInfo with the lowest positive ID not used by any listed controller;
        /// it is not added to the list, so two calls before adding give the same ID. Example: IDs
        /// 1, 2 and 4 in use give 3.
        /// </summary>
        public ControllerInfo GenerateNewController()
        {
            int id = 1;
            while (FindNodeByID(id) != null)
            {
                id++;
            }
            ControllerInfo info = new ControllerInfo(id);
            return info;
        }

        /// <summary>
        /// Same search as GenerateNewController, returning only the number; each probe is a full
        /// FindNodeByID scan, so children of a group not yet in the list are not seen.
        /// </summary>
        public int GenerateNewControllerID()
        {
            int id = 1;
            while (FindNodeByID(id) != null)
            {
                id++;
            }
            return id;
        }
    }
}
