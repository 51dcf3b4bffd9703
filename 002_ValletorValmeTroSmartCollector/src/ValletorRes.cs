using System;
using System.Collections.Generic;
using System.IO;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 资源节点的位置：节点的 GUID 与其数据
	/// </summary>
	public class ValletorResLocation
	{
		public Guid SingleGuid = Guid.NewGuid();
		public object Tag;

		public SiteConfig TagToSiteConfig()
		{
			return Tag as SiteConfig;
		}
	}

	/// <summary>
	/// 按键名查找子节点
	/// </summary>
	public class ValletorResMetas
	{
		private readonly ValletorResNode owner;

		public ValletorResMetas(ValletorResNode owner)
		{
			this.owner = owner;
		}

		public int ExistsIndex(string key)
		{
			return owner.Nodes.FindIndex(n => n.Key == key || n.Location.SingleGuid.ToString() == key);
		}
	}

	/// <summary>
	/// 工作区资源树的节点
	/// </summary>
	public class ValletorResNode
	{
		public string Key;
		public string Label;
		public ValletorResLocation Location = new ValletorResLocation();
		public ValletorResFolder Parent;
		public List<ValletorResNode> Nodes = new List<ValletorResNode>();

		public ValletorResMetas Metas
		{
			get { return new ValletorResMetas(this); }
		}

		public int ExistsIndex(string key)
		{
			return Metas.ExistsIndex(key);
		}
	}

	public class ValletorResFolder : ValletorResNode
	{
		public ValletorResFolder(string key, string label)
		{
			Key = key;
			Label = label;
		}

		public void AddNode(string key, ValletorResNode node)
		{
			node.Key = key;
			node.Parent = this;
			Nodes.Add(node);
		}

		/// <summary>
		/// 删除 GUID 为 id 的节点及其文件
		/// </summary>
		public void RemoveNode(string id)
		{
			int index = ExistsIndex(id);
			if (index < 0)
				throw new ArgumentException("节点不存在：" + id);
			ValletorResNode node = Nodes[index];
			Nodes.RemoveAt(index);
			node.Parent = null;
			IValletorResFile file = node as IValletorResFile;
			if (file != null)
				file.DeleteFile();
		}
	}

	public interface IValletorResFile
	{
		void DeleteFile();
	}

	/// <summary>
	/// 存在磁盘上的资源：DirectoryName/File.xml 中的 MetaData
	/// </summary>
	public class ValletorRes<T> : ValletorResNode, IValletorResFile where T : SiteConfig
	{
		public T MetaData;
		public string MetaDataType;
		public string DirectoryName;
		public string File;

		public ValletorRes(T metaData, string metaDataType, string directoryName, string file, string type)
		{
			MetaData = metaData;
			MetaDataType = metaDataType ?? type;
			DirectoryName = directoryName;
			File = file;
			AddNodeFolder();
			UpdateResIndexText();
		}

		void AddNodeFolder()
		{
			ValletorResFolder pads = new ValletorResFolder(Constants.MATA_WORKSPACE_PADS, "网站工作区");
			pads.Parent = null;
			Nodes.Add(pads);
		}

		/// <summary>
		/// 标签、位置随数据更新
		/// </summary>
		public void UpdateResIndexText()
		{
			Label = MetaData.Name;
			Location.SingleGuid = MetaData.ID;
			Location.Tag = MetaData;
		}

		public void DeleteFile()
		{
			string path = Path.Combine(DirectoryName, File + ".xml");
			if (System.IO.File.Exists(path))
				System.IO.File.Delete(path);
		}
	}

	/// <summary>
	/// 工作区的命名空间：网站文件所在目录和资源树
	/// </summary>
	public class ValletorNamespace
	{
		public string DataDirectory;
		public List<ValletorResNode> Nodes = new List<ValletorResNode>();
		private readonly ValletorResFolder owner = new ValletorResFolder("", "");

		public ValletorNamespace(string dataDirectory)
		{
			DataDirectory = dataDirectory;
			owner.Nodes = Nodes;
			ValletorResFolder sites = new ValletorResFolder("m_sites", "采集网站");
			Nodes.Add(sites);
			if (Directory.Exists(dataDirectory))
			{
				foreach (string path in Directory.GetFiles(dataDirectory, "m_site_*.xml"))
				{
					SiteConfig site = SiteConfig.Load(path);
					string file = Path.GetFileNameWithoutExtension(path);
					sites.AddNode("site" + sites.Nodes.Count, new ValletorRes<SiteConfig>(site, "m_site", dataDirectory, file, "m_site"));
				}
			}
		}

		public ValletorResMetas Metas
		{
			get { return new ValletorResMetas(owner); }
		}

		/// <summary>
		/// 新网站的初始配置
		/// </summary>
		public SiteConfig SiteConfigRoot
		{
			get { return new SiteConfig(); }
		}
	}

	public class ValletorWorkspace
	{
		public ValletorNamespace Namespace;

		public ValletorWorkspace(string dataDirectory)
		{
			Namespace = new ValletorNamespace(dataDirectory);
		}
	}

	public interface IValletorResPad
	{
		ValletorNamespace Namespace { get; }
	}
}
