/*
 * Reads an XML catalog rooted at /examples and turns it into WinForms UI: panorama tile groups,
 * list view items, search results and search-box entries. Load must run first. It keeps the root's
 * children and walks them into a flat list of every example, plus New, Highlighted and Featured
 * lists taken from "special" sections; every other public member reads these. Tiles are built by
 * ProcessXmlNode into the shared group field, which is reset between builds, and tile groups are
 * cached per text key so FindTile can step between tiles that already exist. SetupExampleInfo
 * fills an ExampleInfo from a node's attributes and from its enclosing control and category nodes.
 */
namespace Telerik.QuickStart.WinControls
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using System.Xml;

	using Telerik.QuickStart.WinControls.Properties;

	/// <summary>
	/// Single shared instance reached through Instance; all loaded XML and cached tiles live in its
	/// fields, so every caller sees the state left by the last Load.
	/// </summary>
	public class ExamplesLoader
	{
		#region NodeInfo

		/// <summary>
		/// Pairs an example node with its tile row and column so examples can be sorted into
		/// on-screen tile order.
		/// </summary>
		private class NodeInfo
		{
			public NodeInfo(int row, int column, XmlNode xmlNode)
			{
				this.Row = row;
				this.Column = column;
				this.XmlNode = xmlNode;
			}

			public int Row { get; set; }

			public int Column { get; set; }

			public XmlNode XmlNode { get; set; }
		}

		#endregion

		#region Fields

		private static ExamplesLoader instance;
		/// <summary>
		/// Keyed by the text passed to GetPanoramaGroups; repeat calls with the same key return the
		/// same group elements instead of building new tiles.
		/// </summary>
		private Dictionary<string, List<Telerik.WinControls.UI.LightVisualElement>> panoramaExamplesCache = new Dictionary<string, List<Telerik.WinControls.UI.LightVisualElement>>();
		/// <summary>
		/// Children of the /examples root from the last Load; null until Load has run.
		/// </summary>
		private XmlNodeList controlsNodesList;
		/// <summary>
		/// Group that ProcessXmlNode is adding tiles to; when null, the next example creates a new
		/// group with a blank title.
		/// </summary>
		private Telerik.WinControls.UI.TileGroupElement group;
		private List<XmlNode> allExamples;
		private List<XmlNode> newExamples;
		private List<XmlNode> highlightedExamples;
		private List<XmlNode> featuredExamples;
		/// <summary>
		/// Cache key that ProcessXmlNode appends new category groups to, so it must be set before a
		/// build starts.
		/// </summary>
		private string currentText;

		#endregion

		#region Constructors

		private ExamplesLoader()
		{
		}

		#endregion

		#region Properties

		public static ExamplesLoader Instance
		{
			get
			{
				// Created on first access.
				return instance ?? (instance = new ExamplesLoader());
			}
		}

		#endregion

		#region Methods		

		/// <summary>
		/// Both outputs stay null when the example skips the control screen or no control matches.
		/// Positioned examples of the matching control are grouped by category, each group is
		/// sorted by column then row, and the groups are joined in the dictionary's enumeration
		/// order before a linear scan. For example, tiles A(col 0,row 0), B(0,1) and C(1,0) sort to
		/// A, B, C, so for B previous is A and next is C.
		/// </summary>
		public void FindPreviousNextExampleInfo(ExampleInfo exampleInfo, out ExampleInfo previousExampleInfo, out ExampleInfo nextExampleInfo)
		{
			previousExampleInfo = null;
			nextExampleInfo = null;

			if (exampleInfo.SkipControlScreen)
			{
				return;
			}

			foreach (XmlNode controlNode in this.controlsNodesList)
			{
				if (controlNode.Name != "control")
				{
					continue;
				}


				string controlPath = GetControlPath(controlNode);
				// The control is matched on ControlPath first, then XmlControlName, and only then
				// on ExampleType.
				var searchedControlPath = exampleInfo.ExampleType;
				if (!string.IsNullOrEmpty(exampleInfo.ControlPath))
				{
					searchedControlPath = exampleInfo.ControlPath;
				}
				else if (!string.IsNullOrEmpty(exampleInfo.XmlControlName))
				{
					searchedControlPath = exampleInfo.XmlControlName;
				}

				if (controlPath != searchedControlPath)
				{
					continue;
				}
				var nodesDictionary = new Dictionary<String, List<NodeInfo>>();
				var currentExamplesGroup = String.Empty;
				foreach (XmlNode examplesOrCategoryNode in controlNode.ChildNodes)
				{
					if (examplesOrCategoryNode.Name == "category")
					{
						foreach (XmlNode exampleNode in examplesOrCategoryNode.ChildNodes)
						{
							if (exampleNode.Name != "example")
							{
								continue;
							}

							// Every category needs a "text" attribute; its examples are collected
							// under that title.
							string categoryTitle = examplesOrCategoryNode.Attributes["text"].Value;
							if (currentExamplesGroup != categoryTitle)
							{
								currentExamplesGroup = categoryTitle;
							}

							if (!nodesDictionary.ContainsKey(currentExamplesGroup))
							{
								nodesDictionary.Add(currentExamplesGroup, new List<NodeInfo>());
							}

							// Examples that lack a row or a column attribute are left out of the
							// navigation order.
							if (exampleNode.Attributes["row"] != null && exampleNode.Attributes["column"] != null)
							{
								int tileRow = int.Parse(exampleNode.Attributes["row"].Value);
								int tileColumn = int.Parse(exampleNode.Attributes["column"].Value);
								var nodeInfo = new NodeInfo(tileRow, tileColumn, exampleNode);
								nodesDictionary[currentExamplesGroup].Add(nodeInfo);
							}
						}
					}
					else if (examplesOrCategoryNode.Name == "example")
					{
						// A top-level example that comes before any category starts a
						// "Highlighted" bucket; once a category has been seen, later top-level
						// examples join that category's list instead.
						if (string.IsNullOrEmpty(currentExamplesGroup))
						{
							currentExamplesGroup = "Highlighted";
							nodesDictionary.Add(currentExamplesGroup, new List<NodeInfo>());
						}

						if (examplesOrCategoryNode.Attributes["row"] != null && examplesOrCategoryNode.Attributes["column"] != null)
						{
							int tileRow = int.Parse(examplesOrCategoryNode.Attributes["row"].Value);
							int tileColumn = int.Parse(examplesOrCategoryNode.Attributes["column"].Value);
							var nodeInfo = new NodeInfo(tileRow, tileColumn, examplesOrCategoryNode);
							nodesDictionary[currentExamplesGroup].Add(nodeInfo);
						}
					}
				}

				var nodes = new List<NodeInfo>();
				foreach (List<NodeInfo> l in nodesDictionary.Values)
				{
					// Column is the primary key, so the order runs down each column before moving
					// to the next one.
					nodes.AddRange(l.OrderBy((ni) => ni.Column).ThenBy((ni) => ni.Row).ToList());
				}

				XmlNode previousNode = null;
				XmlNode nextNode = null;

				bool isPreviousExample = false;

				foreach (NodeInfo ni in nodes)
				{
					if (isPreviousExample)
					{
						nextNode = ni.XmlNode;
						break;
					}

					// Every positioned example must carry a "path" attribute.
					string exampleTypeName = ni.XmlNode.Attributes["path"].Value;
					if (exampleTypeName == exampleInfo.ExampleTypeName)
					{
						isPreviousExample = true;
					}
					else
					{
						previousNode = ni.XmlNode;
					}
				}

				// When the example is never found, previousNode still ends up holding the last
				// node, so the found flag also has to be checked.
				if (previousNode != null && isPreviousExample)
				{
					previousExampleInfo = new ExampleInfo();
					this.SetupExampleInfo(previousExampleInfo, previousNode);
				}

				if (nextNode != null)
				{
					nextExampleInfo = new ExampleInfo();
					this.SetupExampleInfo(nextExampleInfo, nextNode);
				}

				// Only the first control with a matching path is searched.
				return;
			}
		}

		/// <summary>
		/// Builds or reuses the cached groups for text, then flattens nodes into document order
		/// with categories expanded. It picks the first node whose text equals tileText, or whose
		/// path's last '/' segment does, limited to categoryName when one is given. A null next
		/// returns that node's own tile; true or false returns the neighbour after or before it.
		/// Null comes back when nothing matches.
		/// </summary>
		public ModernLiveTileElement FindTile(XmlNodeList nodes, string text, string tileText, string categoryName, bool? next)
		{
			List<Telerik.WinControls.UI.LightVisualElement> groups = GetPanoramaGroups(nodes, text);
			var nodesList = ConvertNodeList(nodes);

			for (int i = 0; i < nodesList.Count; i++)
			{
				XmlNode node = nodesList[i];
				var textAttribute = node.Attributes["text"];
				var pathAttribute = node.Attributes["path"];
				var nodePath = pathAttribute != null ? pathAttribute.Value.Split('/') : new string[0];
				bool tileSatisfies = (textAttribute != null && string.Equals(textAttribute.Value, tileText)) ||
								(nodePath.Length > 0 && nodePath[nodePath.Length - 1] == tileText);
				if (tileSatisfies)
				{
					string nodeGroupName = this.GetNodeGroupName(node);
					// A category match is exact or ignores spaces and case, so "Data Grid" matches
					// "datagrid"; a node outside any category never matches a non-empty
					// categoryName.
					if (!string.IsNullOrEmpty(categoryName) &&
						categoryName != nodeGroupName &&
						(string.IsNullOrEmpty(nodeGroupName) || !string.Equals(categoryName, nodeGroupName.Replace(" ", ""), StringComparison.InvariantCultureIgnoreCase)))
					{
						continue;
					}

					var result = this.GetTile(next, groups, nodesList, i);
					if (!next.HasValue)
					{
						return result;
					}

					// Tiles whose example type is a Form are skipped by widening the offset. With
					// i = 5 and next = true, the first call reads index 6, then GetTile(6) reads
					// 7, and so on until a non-Form tile or null.
					int counter = 0;
					while (result != null && typeof(Form).IsAssignableFrom(result.ExampleInfo.FormType))
					{
						counter++;
						result = this.GetTile(next, groups, nodesList, next.Value ? i + counter : i - counter);
					}

					if (result != null)
					{
						return result;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// A null next keeps index i; true moves to i + 1 unless i is the last index; false moves
		/// to i - 1 unless i is 0. At either end the result is null. The tile is then found by the
		/// node's "text" attribute within its category group.
		/// </summary>
		private ModernLiveTileElement GetTile(bool? next, List<Telerik.WinControls.UI.LightVisualElement> groups, List<XmlNode> nodesList, int i)
		{
			int? nextIndex;
			if (!next.HasValue)
			{
				nextIndex = i;
			}
			else if (next.HasValue && next.Value && i < nodesList.Count - 1)
			{
				nextIndex = i + 1;
			}
			else if (next.HasValue && !next.Value && i > 0)
			{
				nextIndex = i - 1;
			}
			else
			{
				return null;
			}

			var nextNode = nodesList[nextIndex.Value];
			var nextNodeGroupName = this.GetNodeGroupName(nextNode);
			var nextNodeText = nextNode.Attributes["text"].Value;
			return this.FindTileByText(nextNodeText, groups, nextNodeGroupName);
		}

		/// <summary>
		/// Returns the parent's "text" only when the parent is a category, otherwise null.
		/// </summary>
		private string GetNodeGroupName(XmlNode node)
		{
			var parent = node.ParentNode;
			if (!this.IsNodeValidExample(parent))
			{
				return parent.Attributes["text"].Value;
			}

			return null;
		}

		/// <summary>
		/// True for any node not named "category" in any letter case, so controls and examples
		/// count, and so do comments and text nodes.
		/// </summary>
		private bool IsNodeValidExample(XmlNode node)
		{
			return !string.Equals(node.Name, "category", StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Replaces each category with its children, recursing as deep as needed, keeps document
		/// order and drops non-element nodes such as comments and whitespace.
		/// </summary>
		private List<XmlNode> ConvertNodeList(System.Collections.IEnumerable enumerable)
		{
			var result = new List<XmlNode>();
			foreach (XmlNode childNode in enumerable)
			{
				if (!this.IsNodeValidExample(childNode))
				{
					result.AddRange(this.ConvertNodeList(childNode.ChildNodes));
				}
				else if (childNode is XmlElement)
				{
					result.Add(childNode);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the first tile whose ExampleTitle equals text; a null groupText lets a tile in
		/// any group match.
		/// </summary>
		private ModernLiveTileElement FindTileByText(string text, List<Telerik.WinControls.UI.LightVisualElement> groups, string groupText)
		{
			foreach (Telerik.WinControls.UI.TileGroupElement group in groups)
			{
				foreach (Telerik.WinControls.RadItem item in group.Items)
				{
					var liveTile = item as ModernLiveTileElement;
					if (liveTile == null)
					{
						continue;
					}

					if (liveTile.ExampleTitle == text)
					{
						if (groupText != null && group.Text != groupText)
						{
							continue;
						}

						return liveTile;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Must be called before any other member. It replaces every example list, but
		/// panoramaExamplesCache is left as it was.
		/// </summary>
		public void Load(string filePath)
		{
			var examplesDocument = new XmlDocument();
			examplesDocument.Load(filePath);

			XmlNode root = examplesDocument.SelectSingleNode("/examples");
			this.controlsNodesList = root.ChildNodes;
			this.allExamples = new List<XmlNode>();
			this.newExamples = new List<XmlNode>();
			this.highlightedExamples = new List<XmlNode>();
			this.featuredExamples = new List<XmlNode>();
			this.LoadAllExamplesFlat(this.controlsNodesList);
		}

		/// <summary>
		/// Examples nested in controls and categories at any depth go into allExamples. Nodes under
		/// a "special" node are routed to LoadSpecialExamples and do not enter the flat list.
		/// </summary>
		private void LoadAllExamplesFlat(XmlNodeList nodesList)
		{
			foreach (XmlNode node in nodesList)
			{
				if (node.Name == "control")
				{
					this.LoadAllExamplesFlat(node.ChildNodes);
				}
				else if (node.Name == "category")
				{
					this.LoadAllExamplesFlat(node.ChildNodes);
				}
				else if (node.Name == "example")
				{
					this.allExamples.Add(node);
				}
				else if (node.Name == "special")
				{
					this.LoadSpecialExamples(node.ChildNodes, string.Empty);
				}
			}
		}

		/// <summary>
		/// categoryName is the text of the nearest enclosing category, matched case-sensitively.
		/// Examples directly under "special", or in categories other than New, Highlighted and
		/// Featured, are not collected.
		/// </summary>
		private void LoadSpecialExamples(XmlNodeList nodesList, string categoryName)
		{
			foreach (XmlNode node in nodesList)
			{
				if (node.Name == "category")
				{
					this.LoadSpecialExamples(node.ChildNodes, node.Attributes["text"].Value);
				}
				else if (node.Name == "example")
				{
					if (categoryName == "New")
					{
						this.newExamples.Add(node);
					}
					else if (categoryName == "Highlighted")
					{
						this.highlightedExamples.Add(node);
					}
					else if (categoryName == "Featured")
					{
						this.featuredExamples.Add(node);
					}
				}
			}
		}

		/// <summary>
		/// Records the search text and empties the panorama before one result group is built.
		/// </summary>
		public void PopulateSearchResults(Telerik.WinControls.UI.RadPanorama panorama, string lookedUpString)
		{
			this.currentText = lookedUpString;
			this.ClearUpPanorama(panorama);
			this.PopulateSearchResultsCore(panorama, lookedUpString);
		}

		/// <summary>
		/// Matching ignores case and checks both the example text and its control name; an empty
		/// search string matches every example, because Contains("") is true. Result tiles get
		/// spans but no row or column.
		/// </summary>
		private void PopulateSearchResultsCore(Telerik.WinControls.UI.RadPanorama panorama, string lookedUpString)
		{
			this.group = this.CreateGroup();
			panorama.Groups.Add(this.group);

			lookedUpString = lookedUpString.ToLower();
			foreach (XmlNode exampleNode in this.allExamples)
			{
				string text = exampleNode.Attributes["text"].Value.ToLower();
				string controlName = this.GetControlName(exampleNode);
				if (text.Contains(lookedUpString) || (!string.IsNullOrEmpty(controlName) && controlName.ToLower().Contains(lookedUpString)))
				{
					var tile = new ModernLiveTileElement();
					tile.Padding = new System.Windows.Forms.Padding(0);
					this.DefineTileSpans(tile, exampleNode);
					tile.ExampleTitle = tile.ExampleInfo.ExampleTitle = exampleNode.Attributes["text"].Value;
					tile.ControlTitle = (controlName ?? string.Empty).ToUpper();
					tile.ExampleInfo.ExampleTypeName = exampleNode.Attributes["path"].Value;
					if (exampleNode.Attributes["CodeFilesPath"] != null)
					{
						tile.ExampleInfo.SourceFilesPath = exampleNode.Attributes["CodeFilesPath"].Value;
					}

					this.group.Items.Add(tile);

					// Each child node names a thumbnail, child text + ".png". Border and fill are
					// set inside the loop, so they apply only to examples that have children. Once
					// a tile has two frames it animates with an interval from 2500 to 4999 ms;
					// Next's upper bound is exclusive.
					foreach (XmlNode item in exampleNode)
					{						
						tile.MainTitleElement.DrawFill = true;
						tile.BorderColor = Color.FromArgb(226, 229, 230);
						string filePath = tile.ExampleInfo.GetFilePath(item.InnerText + ".png");
						if (filePath != null)
						{
							Telerik.WinControls.UI.LiveTileFrameElement frameElement = new Telerik.WinControls.UI.LiveTileFrameElement();
							frameElement.Image = Image.FromFile(filePath);
							tile.Items.Add(frameElement);
						}
						else
						{
							System.Diagnostics.Debug.WriteLine("Missing image that however exist in the QuickStart file: " + item.InnerText);
						}

						if (tile.Items.Count > 1)
						{
							tile.EnableAnimations = true;
							Random rnd = new Random(System.DateTime.Now.Millisecond);
							tile.ContentChangeInterval = rnd.Next(2500, 5000);
						}
					}
				}
			}
		}

		/// <summary>
		/// One entry per example in allExamples. Text is the control name and can be null, the
		/// description is the example text, and Tag holds a filled ExampleInfo.
		/// </summary>
		public void PopulateSearchBox(Telerik.WinControls.UI.RadDropDownList ddList)
		{
			ddList.BeginUpdate();
			foreach (XmlNode node in allExamples)
			{
				var item = new Telerik.WinControls.UI.DescriptionTextListDataItem();
				item.Text = this.GetControlName(node);
				item.DescriptionText = node.Attributes["text"].Value;

				var info = new ExampleInfo();
				this.SetupExampleInfo(info, node);

				item.Tag = info;
				ddList.Items.Add(item);
			}
			ddList.EndUpdate();
		}

		/// <summary>
		/// Only top-level control and example nodes become items. A control item's Tag holds its
		/// child nodes and its ExampleTypeName holds the control path.
		/// </summary>
		public void PopulateControlsList(Telerik.WinControls.UI.RadListView listView)
		{
			listView.BeginUpdate();

			foreach (XmlNode node in this.controlsNodesList)
			{
				if (node.Name != "control" && node.Name != "example")
				{
					continue;
				}

				QuickStartListViewDataItem item = this.CreateListViewDataItem(node);
				item.Text = item.ExampleInfo.ExampleTitle;

				this.LoadCommonListItemProperties(node, item, false);

				if (node.Name == "control")
				{
					item.Tag = node.ChildNodes;
					item.ExampleInfo.ExampleTypeName = GetControlPath(node);
					if (node.Attributes["path"] != null)
					{
						item.ExampleInfo.ControlPath = node.Attributes["path"].Value;
					}
				}
				else if (node.Name == "example")
				{
					item.ExampleInfo.ExampleTypeName = node.Attributes["path"].Value;
				}

				// Items whose XML has no ControlCategory attribute are left without a group.
				if (!string.IsNullOrEmpty(item.ExampleInfo.ControlCategory))
				{
					var group = this.GetListViewGroup(listView, item.ExampleInfo.ControlCategory);
					item.Group = group;
				}

				listView.Items.Add(item);
			}
			listView.EndUpdate();
		}

		/// <summary>
		/// The fixed groups are created the first time a list view with no groups needs one. A
		/// group is matched when its title contains groupName, so "Editors" matches "Editors" and
		/// "Management" would match "Data Management" first. Null means no group and the item stays
		/// ungrouped.
		/// </summary>
		private Telerik.WinControls.UI.ListViewDataItemGroup GetListViewGroup(Telerik.WinControls.UI.RadListView listView, string groupName)
		{
			if (listView.Groups.Count == 0)
			{
				this.CreateAllControlsGroups(listView);
			}

			return listView.Groups.FirstOrDefault((g) => g.Text.Contains(groupName));
		}

		/// <summary>
		/// This is called only when the list view has no groups, so existing groups are never
		/// duplicated.
		/// </summary>
		private void CreateAllControlsGroups(Telerik.WinControls.UI.RadListView listView)
		{
			this.AddGroup(listView, "Data Management");
			this.AddGroup(listView, "Document Management");
			this.AddGroup(listView, "Data Visualization");
			this.AddGroup(listView, "Interactivity & UX");
			this.AddGroup(listView, "Forms & Dialogs");
			this.AddGroup(listView, "Editors");
			this.AddGroup(listView, "Layout & Navigation");
			this.AddGroup(listView, "Scheduling");
		}

		private void AddGroup(Telerik.WinControls.UI.RadListView listView, string text)
		{
			var group = new Telerik.WinControls.UI.ListViewDataItemGroup(text);
			listView.Groups.Add(group);
		}

		/// <summary>
		/// Walks up from node. A top-level example returns its own text; otherwise the first
		/// ancestor whose parent is a control returns that control's text. Examples under "special"
		/// reach the document node and get null.
		/// </summary>
		private string GetControlName(XmlNode node)
		{
			while (node.ParentNode != null)
			{
				if (node.ParentNode.Name == "examples" && node.Name == "example")
				{
					return node.Attributes["text"].Value;
				}
				if (node.ParentNode.Name == "control")
				{
					return node.ParentNode.Attributes["text"].Value;
				}

				node = node.ParentNode;
			}

			return null;
		}

		/// <summary>
		/// Looks for the control whose path equals exampleType and shows its children, with
		/// exampleType as the cache key. When no control matches, the panorama is not changed.
		/// </summary>
		public void PopulatePanoramaExamples(Telerik.WinControls.UI.RadPanorama panorama, string exampleType)
		{
			foreach (XmlNode controlNode in this.controlsNodesList)
			{
				if (controlNode.Name == "control")
				{
					string controlPath = GetControlPath(controlNode);
					if (controlPath == exampleType)
					{
						this.PopulatePanoramaExamples(panorama, controlNode.ChildNodes, exampleType);
						return;
					}
				}
			}

			foreach (XmlNode node in this.featuredExamples)
			{
				if (node.Name == "example")
				{
					if (node.Attributes["path"] != null && node.Attributes["path"].Value == exampleType)
					{
						return;
					}
				}
			}
		}

		/// <summary>
		/// Clears the panorama and re-adds the cached group elements, so the same tiles are reused
		/// on every visit.
		/// </summary>
		public void PopulatePanoramaExamples(Telerik.WinControls.UI.RadPanorama panorama, XmlNodeList examples, string text)
		{
			this.ClearUpPanorama(panorama);
			var groups = this.GetPanoramaGroups(examples, text);

			for (int i = 0; i < groups.Count; i++)
			{
				var item = groups[i];
				panorama.Groups.Add(item);
			}
		}

		private List<Telerik.WinControls.UI.LightVisualElement> GetPanoramaGroups(XmlNodeList examples, string text)
		{
			this.currentText = text;
			// The cache entry is rebuilt when it is absent or empty. currentText is set first
			// because ProcessXmlNode appends each new category group to the cache entry under that
			// key.
			if (!panoramaExamplesCache.ContainsKey(text) || panoramaExamplesCache[text].Count == 0)
			{
				panoramaExamplesCache[text] = new List<Telerik.WinControls.UI.LightVisualElement>();
				this.group = null;
				this.PopulatePanoramaExamplesCore(examples, false);
			}

			return this.panoramaExamplesCache[text];
		}

		/// <summary>
		/// Resetting group on exit also runs after each category's recursive call, so an example
		/// that follows a category gets a new blank-titled group instead of joining that category.
		/// </summary>
		private void PopulatePanoramaExamplesCore(XmlNodeList examples, bool flat)
		{
			foreach (XmlNode node in examples)
			{
				this.ProcessXmlNode(node, flat);
			}

			this.group = null;
		}

		/// <summary>
		/// Category nodes open a titled group stored in the cache and recurse into their children.
		/// Example nodes become tiles added to the current group. When flat is false, row and
		/// column attributes are required. Nodes with any other name are ignored.
		/// </summary>
		private void ProcessXmlNode(XmlNode node, bool flat)
		{
			if (node.Name == "category")
			{
				this.group = this.CreateGroup();
				this.group.Text = node.Attributes["text"].Value;
				this.panoramaExamplesCache[this.currentText].Add(this.group);
				if (node.ChildNodes != null)
				{
					this.PopulatePanoramaExamplesCore(node.ChildNodes, flat);
				}
			}
			else if (node.Name == "example")
			{
				if (this.group == null)
				{
					this.group = this.CreateGroup();
					this.group.Text = " ";
					this.panoramaExamplesCache[this.currentText].Add(this.group);
				}

				var tile = new ModernLiveTileElement();
				tile.Padding = new System.Windows.Forms.Padding(0);

				if (!flat)
				{
					tile.Row = int.Parse(node.Attributes["row"].Value);
					tile.Column = int.Parse(node.Attributes["column"].Value);
				}

				this.SetupExampleInfo(tile.ExampleInfo, node);
				tile.ExampleTitle = tile.ExampleInfo.ExampleTitle;

				// Same thumbnail and animation rules as for search results.
				foreach (XmlNode item in node)
				{
					tile.MainTitleElement.DrawFill = true;

					tile.BorderColor = System.Drawing.Color.FromArgb(226, 229, 230);
					if (tile.ExampleTitle == "ThemeViewer")
					{
						tile.DrawBorder = false;
					}

					string filePath = tile.ExampleInfo.GetFilePath(item.InnerText + ".png");
					if (filePath != null)
					{
						Telerik.WinControls.UI.LiveTileFrameElement frameElement = new Telerik.WinControls.UI.LiveTileFrameElement();
						frameElement.Image = Image.FromFile(filePath);
						tile.Items.Add(frameElement);
					}
					else
					{
						System.Diagnostics.Debug.WriteLine("Missing image that however exist in the QuickStart file: " + item.InnerText);
					}

					if (tile.Items.Count > 1)
					{
						tile.EnableAnimations = true;
						Random rnd = new Random(System.DateTime.Now.Millisecond);
						tile.ContentChangeInterval = rnd.Next(2500, 5000);
					}
				}

				// Product tiles hide their title strip.
				if (node.Attributes["type"] != null && node.Attributes["type"].Value == "product")
				{
					tile.MainTitleElement.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
				}

				if (!flat)
				{
					this.DefineTileSpans(tile, node);
				}
				{
					var isNew = node.Attributes["new"] != null && Convert.ToBoolean(node.Attributes["new"].Value);
					var isUpdated = node.Attributes["updated"] != null && Convert.ToBoolean(node.Attributes["updated"].Value);
					var isCtp = node.Attributes["ctp"] != null && Convert.ToBoolean(node.Attributes["ctp"].Value);
					var isBeta = node.Attributes["beta"] != null && Convert.ToBoolean(node.Attributes["beta"].Value);
					if (isNew || isUpdated || isBeta || isCtp)
					{
						int alpha = 255;
						Color color = MainForm.AccentColor;
						if (tile.Items.Count > 0)
						{
							alpha = 170;
						}

						if (isNew || isUpdated)
						{
							tile.MainTitleElement.BackColor = Color.FromArgb(alpha, color);
						}

						Image image = null;
						if (isNew)
						{
							image = Resources.list_new;
						}
						else if (isUpdated)
						{
							image = Resources.list_updated;
						}
						else if (isCtp)
						{
							image = Resources.list_ctp;
						}
						else if (isBeta)
						{
							image = Resources.list_beta;
						}

						// Spans are set just above only when flat is false, so flat tiles keep
						// their default spans here.
						if (tile.RowSpan > 1 || tile.ColSpan > 1)
						{
							tile.NewExampleElement.Visibility = Telerik.WinControls.ElementVisibility.Visible;
							if (image != null)
							{
								tile.NewExampleElement.Image = image;
							}
						}
						else
						{
							if (image != null)
							{
								tile.MainTitleElement.Image = image;
							}

							tile.MainTitleElement.ImageLayout = System.Windows.Forms.ImageLayout.None;
							tile.MainTitleElement.ImageAlignment = ContentAlignment.MiddleRight;

							if (isNew || isUpdated)
							{
								tile.BackColor = color;
							}
						}
					}
				}

				this.group.Items.Add(tile);
			}
		}

		/// <summary>
		/// Needs a "text" attribute. It finds the nearest control ancestor. ControlPath prefers the
		/// node's own controlPath over that control's path. ControlName prefers the node's
		/// ControlName, which is also copied to XmlControlName, over the control's text. Category
		/// prefers the node's attribute over a parent category's text. For example, an example
		/// inside category "Filtering" under a control with path "Grid" and no attributes of its
		/// own gets ControlPath "Grid" and Category "Filtering".
		/// </summary>
		private void SetupExampleInfo(ExampleInfo exampleInfo, XmlNode node)
		{
			exampleInfo.ExampleTitle = node.Attributes["text"].Value;
			if (node.Attributes["path"] != null)
			{
				exampleInfo.ExampleTypeName = node.Attributes["path"].Value;
			}

			XmlNode currentNode = node.ParentNode;
			while (currentNode != null)
			{
				if (currentNode.Name == "control")
				{
					break;
				}
				currentNode = currentNode.ParentNode;
			}

			if (node.Attributes["controlPath"] != null)
			{
				exampleInfo.ControlPath = node.Attributes["controlPath"].Value;
			}
			else if (currentNode != null && currentNode.Attributes["path"] != null)
			{
				exampleInfo.ControlPath = currentNode.Attributes["path"].Value;
			}

			if (node.Attributes["ControlName"] != null)
			{
				exampleInfo.XmlControlName = node.Attributes["ControlName"].Value;
				exampleInfo.ControlName = node.Attributes["ControlName"].Value;
			}
			else if (currentNode != null)
			{
				exampleInfo.ControlName = currentNode.Attributes["text"].Value;
			}

			if (node.Attributes["CodeFilesPath"] != null)
			{
				exampleInfo.SourceFilesPath = node.Attributes["CodeFilesPath"].Value;
			}

			if (node.Attributes["category"] != null)
			{
				exampleInfo.Category = node.Attributes["category"].Value;
			}
			else if (node.ParentNode != null && node.ParentNode.Name == "category")
			{
				exampleInfo.Category = node.ParentNode.Attributes["text"].Value;
			}

			// Convert.ToBoolean accepts only "true" or "false" in any case and throws on other
			// text.
			if (node.Attributes["SkipControlScreen"] != null)
			{
				exampleInfo.SkipControlScreen = Convert.ToBoolean(node.Attributes["SkipControlScreen"].Value);
			}
			if (node.Attributes["ControlCategory"] != null)
			{
				exampleInfo.ControlCategory = node.Attributes["ControlCategory"].Value;
			}
		}

		/// <summary>
		/// The NEW group appears only when there are new examples, while HIGHLIGHTED is always
		/// added, even when empty. Groups go straight into the panorama and not into the cache.
		/// flat limits each group to one row and gives tiles no positions or spans.
		/// </summary>
		public void PopulateHighlightedControlsPanorama(Telerik.WinControls.UI.RadPanorama panorama, bool flat)
		{
			this.ClearUpPanorama(panorama);

			if (this.newExamples.Count > 0)
			{
				// ProcessXmlNode adds tiles to this.group, so the group has to be assigned before
				// the loop.
				this.group = this.CreateGroup();
				if (flat)
				{
					this.group.RowsCount = 1;
				}
				this.group.Text = "NEW";
				panorama.Groups.Add(this.group);

				foreach (XmlNode example in this.newExamples)
				{
					this.ProcessXmlNode(example, flat);
				}
			}

			this.group = this.CreateGroup();
			if (flat)
			{
				this.group.RowsCount = 1;
			}
			this.group.Text = "HIGHLIGHTED";
			panorama.Groups.Add(this.group);

			foreach (XmlNode example in this.highlightedExamples)
			{
				this.ProcessXmlNode(example, flat);
			}
		}

		/// <summary>
		/// Each item's Tag defaults to the example's own child nodes and is replaced by the
		/// matching control's children when a control path matches, so opening the item lists that
		/// control's examples.
		/// </summary>
		public void PopulateHighlightedControlsList(Telerik.WinControls.UI.RadListView listView)
		{
			listView.BeginUpdate();

			if (this.newExamples.Count > 0)
			{
				var groupName = "NEW";
				var newGroup = new Telerik.WinControls.UI.ListViewDataItemGroup(groupName);
				listView.Groups.Add(newGroup);

				foreach (XmlNode example in this.newExamples)
				{
					QuickStartListViewDataItem item = this.CreateListViewDataItem(example);
					this.LoadCommonListItemProperties(example, item, false);
					item.Group = newGroup;
					XmlNodeList nodeList = example.ChildNodes;

					foreach (XmlNode controlNode in this.controlsNodesList)
					{
						if (controlNode.Name == "control")
						{
							string controlPath = GetControlPath(controlNode);
							if (controlPath == item.ExampleInfo.ExampleType)
							{
								nodeList = controlNode.ChildNodes;
								break;
							}
						}
					}

					item.Tag = nodeList;
					listView.Items.Add(item);
				}
			}

			string highlightedGroupName = "HIGHLIGHTED";
			var highlightedGroup = new Telerik.WinControls.UI.ListViewDataItemGroup(highlightedGroupName);
			listView.Groups.Add(highlightedGroup);

			foreach (XmlNode example in this.highlightedExamples)
			{
				QuickStartListViewDataItem item = this.CreateListViewDataItem(example);
				this.LoadCommonListItemProperties(example, item, false);
				item.Group = highlightedGroup;
				XmlNodeList nodeList = example.ChildNodes;

				foreach (XmlNode controlNode in this.controlsNodesList)
				{
					if (controlNode.Name == "control")
					{
						string controlPath = GetControlPath(controlNode);
						if (controlPath == item.ExampleInfo.ExampleTypeName)
						{
							nodeList = controlNode.ChildNodes;
							break;
						}
					}
				}

				item.Tag = nodeList;
				listView.Items.Add(item);
			}

			listView.EndUpdate();
		}

		/// <summary>
		/// Uses the node's own path, or else the first '/' segment of its first child's path; a
		/// first child path of "Grid/Filtering" gives "Grid".
		/// </summary>
		private string GetControlPath(XmlNode exampleNode)
		{
			if (exampleNode.Attributes["path"] != null)
			{
				return exampleNode.Attributes["path"].Value;
			}
			else
			{
				return exampleNode.ChildNodes[0].Attributes["path"].Value.Split('/')[0];
			}
		}

		private QuickStartListViewDataItem CreateListViewDataItem(XmlNode node)
		{
			QuickStartListViewDataItem item = new QuickStartListViewDataItem();
			this.SetupExampleInfo(item.ExampleInfo, node);

			item.Text = item.ExampleInfo.ExampleTitle;

			return item;
		}

		/// <summary>
		/// Featured items show their thumbnail above the centered text, and Tag keeps the node's
		/// children.
		/// </summary>
		public void PopulateFeaturedExamplesListView(Telerik.WinControls.UI.RadListView listView)
		{
			listView.BeginUpdate();
			foreach (XmlNode node in this.featuredExamples)
			{
				QuickStartListViewDataItem item = this.CreateListViewDataItem(node);
				this.LoadCommonListItemProperties(node, item, true);
				item.TextImageRelation = TextImageRelation.ImageAboveText;
				item.TextAlignment = ContentAlignment.MiddleCenter;
				item.ImageAlignment = ContentAlignment.TopCenter;
				item.Tag = node.ChildNodes;
				listView.Items.Add(item);
			}

			listView.EndUpdate();
		}

		/// <summary>
		/// Missing rowspan or colspan attributes leave the tile's current spans unchanged.
		/// </summary>
		private void DefineTileSpans(Telerik.WinControls.UI.RadTileElement tile, XmlNode node)
		{
			if (node.Attributes["rowspan"] != null)
			{
				tile.RowSpan = int.Parse(node.Attributes["rowspan"].Value);
			}
			if (node.Attributes["colspan"] != null)
			{
				tile.ColSpan = int.Parse(node.Attributes["colspan"].Value);
			}
		}

		/// <summary>
		/// Every tile group has three rows of 148 x 148 cells and a 12-pixel gap to its right.
		/// </summary>
		private Telerik.WinControls.UI.TileGroupElement CreateGroup()
		{
			Telerik.WinControls.UI.TileGroupElement group = new Telerik.WinControls.UI.TileGroupElement();
			group.Font = new Font("Segoe UI", 16f);
			group.Margin = new Padding(0, 0, 12, 0);
			group.RowsCount = 3;
			group.CellSize = new Size(148, 148);

			return group;
		}

		/// <summary>
		/// Also drops group so the next build starts a new group.
		/// </summary>
		private void ClearUpPanorama(Telerik.WinControls.UI.RadPanorama panorama)
		{
			panorama.Items.Clear();
			panorama.Groups.Clear();
			this.group = null;
		}

		/// <summary>
		/// With addImages, the first child whose png exists under StartupPath, WorkingPath and the
		/// node's path becomes the item image, with a one-pixel gray border drawn into the loaded
		/// bitmap. For example, path "Grid" and child "thumb" give …\Grid\thumb.png. Any exception
		/// leaves the item without an image. A badge is then added, with priority new, beta, ctp,
		/// updated.
		/// </summary>
		private void LoadCommonListItemProperties(XmlNode node, QuickStartListViewDataItem item, bool addImages)
		{
			if (addImages)
			{
				try
				{
					foreach (XmlNode imageNode in node)
					{
						string examplePath = node.Attributes["path"].Value;
						string combinedPath = Path.Combine(Path.Combine(Application.StartupPath, Utils.WorkingPath), examplePath);
						string filePath = Path.Combine(combinedPath, imageNode.InnerText + ".png");

						if (File.Exists(filePath))
						{
							Image image = Image.FromFile(filePath);

							using (Graphics graph = Graphics.FromImage(image))
							{
								using (var pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(204, 204, 204)))
								{
									graph.DrawRectangle(pen, new System.Drawing.Rectangle(0, 0, image.Width - 1, image.Height - 1));
								}
							}

							item.Image = image;
						}
						else
						{
							System.Diagnostics.Debug.WriteLine("Missing image that however exist in the QuickStart file: " + imageNode.InnerText);
							continue;
						}

						break;
					}
				}
				catch { }
			}

			Image npuImage = null;
			bool useCenteredMerge = false;
			if (node.Attributes["new"] != null && Convert.ToBoolean(node.Attributes["new"].Value))
			{
				// A new ThemeViewer item uses its own badge image, centered over the thumbnail.
				if (item.Text == "ThemeViewer")
				{
					useCenteredMerge = true;
					npuImage = Resources.new_theme_normal;
				}
				else
				{
					npuImage = Resources.list_new;
				}
			}
			else if (node.Attributes["beta"] != null && Convert.ToBoolean(node.Attributes["beta"].Value))
			{
				npuImage = Resources.list_beta;
			}
			else if (node.Attributes["ctp"] != null && Convert.ToBoolean(node.Attributes["ctp"].Value))
			{
				npuImage = Resources.list_ctp;
			}
			else if (node.Attributes["updated"] != null && Convert.ToBoolean(node.Attributes["updated"].Value))
			{
				npuImage = Resources.list_updated;
			}

			// With a thumbnail the badge is merged onto it; without one the badge alone becomes
			// the image, shown to the right of the text.
			if (npuImage != null)
			{
				if (item.Image != null)
				{
					item.Image = MergeImages(item.Image, npuImage, useCenteredMerge);
				}
				else
				{
					item.Image = npuImage;
					item.TextImageRelation = TextImageRelation.TextBeforeImage;
					item.ImageAlignment = ContentAlignment.MiddleLeft;
				}
			}
		}

		/// <summary>
		/// Returns a new bitmap the size of primaryImage. Both images are scaled by their DPI
		/// relative to the target's, so each is drawn at its pixel size. The position is divided by
		/// the scale factor to stay in pixels. For a 200x100 primary and a 40x20 secondary, the
		/// top-right spot is (160, 0) and the centered one is (80, 40), with integer division
		/// truncating odd gaps.
		/// </summary>
		internal static Image MergeImages(Image primaryImage, Image secondaryImage, bool center = false)
		{
			var result = new Bitmap(primaryImage.Width, primaryImage.Height);
			using (var graphics = Graphics.FromImage(result))
			{
				graphics.ScaleTransform(
					primaryImage.HorizontalResolution / graphics.DpiX,
					primaryImage.VerticalResolution / graphics.DpiY);

				graphics.DrawImage(primaryImage, new Point(0, 0));
				graphics.ResetTransform();

				var factor = new SizeF(secondaryImage.HorizontalResolution / graphics.DpiX, secondaryImage.VerticalResolution / graphics.DpiY);
				PointF point = Point.Empty;
				if (center)
				{
					point =
						new PointF(
						(primaryImage.Width - secondaryImage.Width) / 2,
						(primaryImage.Height - secondaryImage.Height) / 2);
				}
				else
				{
					point = new PointF(primaryImage.Width - secondaryImage.Width, 0);
				}

				graphics.ScaleTransform(factor.Width, factor.Height);
				point.X *= 1.0f / factor.Width;
				point.Y *= 1.0f / factor.Height;

				graphics.DrawImage(secondaryImage, point);
				graphics.ResetTransform();
			}

			return result;
		}

		/// <summary>
		/// List item that carries the ExampleInfo built from its XML node; it starts with an empty
		/// ExampleInfo, so callers can fill it directly.
		/// </summary>
		public class QuickStartListViewDataItem : Telerik.WinControls.UI.ListViewDataItem
		{
			public QuickStartListViewDataItem()
			{
				this.ExampleInfo = new ExampleInfo();
			}

			public ExampleInfo ExampleInfo { get; set; }
		}

		#endregion
	}
}
