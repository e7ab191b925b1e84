// Stand-in for the remote services: the data the server stand-in serves, read from RemoteServicesData.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace IXRARIO.Stubs
{
    /// <summary>A row of [topologies].</summary>
    internal sealed class Topology
    {
        public Topology(string[] f) { ID = Guid.Parse(f[0]); Name = f[1]; TS = f[2]; CS = f[3]; EPS = f[4]; VS = f[5]; }
        public Guid ID { get; }
        public string Name { get; }
        public string TS { get; }
        public string CS { get; }
        public string EPS { get; }
        public string VS { get; }
    }

    /// <summary>A row of [indexes].</summary>
    internal sealed class TopologyIndex
    {
        public TopologyIndex(string[] f) { ID = Guid.Parse(f[0]); TopologyID = Guid.Parse(f[1]); Name = f[2]; TS = f[3]; NodeCount = int.Parse(f[4]); }
        public Guid ID { get; }
        public Guid TopologyID { get; }
        public string Name { get; }
        public string TS { get; }
        public int NodeCount { get; }
    }

    /// <summary>A row of [nodes].</summary>
    internal sealed class IndexNode
    {
        public IndexNode(string[] f) { ID = Guid.Parse(f[0]); IndexID = Guid.Parse(f[1]); Order = int.Parse(f[2]); CS = f[3]; ES = f[4]; VS = f[5]; }
        public Guid ID { get; }
        public Guid IndexID { get; }
        public int Order { get; }
        public string CS { get; }
        public string ES { get; }
        public string VS { get; }
    }

    /// <summary>A row of [structures].</summary>
    internal sealed class Structure
    {
        public Structure(string[] f)
        {
            ID = int.Parse(f[0]); RefCode = f[1]; TopologyID = Guid.Parse(f[2]); Z = int.Parse(f[3]); Representation = f[4];
            MSRC = double.Parse(f[5], CultureInfo.InvariantCulture); Standard = f[6]; Cluster = f[7];
        }
        public int ID { get; }
        public string RefCode { get; }
        public Guid TopologyID { get; }
        public int Z { get; }
        public string Representation { get; }
        public double MSRC { get; }
        public string Standard { get; }
        public string Cluster { get; }
    }

    /// <summary>A row of [relations]: a distinct (topology, Standard, Cluster) of the structures.</summary>
    internal sealed class Relation
    {
        public Relation(string[] f) { ID = Guid.Parse(f[0]); TopologyID = Guid.Parse(f[1]); Standard = f[2]; Cluster = f[3]; }
        public Guid ID { get; }
        public Guid TopologyID { get; }
        public string Standard { get; }
        public string Cluster { get; }

        /// <summary>Whether the structure belongs to this relation.</summary>
        public bool Holds(Structure s)
        {
            return s.TopologyID == TopologyID && s.Standard == Standard && s.Cluster == Cluster;
        }
    }

    /// <summary>
    /// The stand-in's data: tab-separated rows under [section] headers; blank lines and lines
    /// starting with # are skipped. Account passwords change for the run through UpdateToken.
    /// </summary>
    internal sealed class StandInData
    {
        private readonly Dictionary<string, List<string[]>> sections_ = new Dictionary<string, List<string[]>>();

        private StandInData(string path)
        {
            List<string[]> rows = null;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("["))
                    sections_[line.Trim().Trim('[', ']')] = rows = new List<string[]>();
                else
                    rows.Add(line.Split('\t'));
            }
            Accounts = Rows("accounts").ToDictionary(f => f[0], f => f[1]);
            Topologies = Rows("topologies").Select(f => new Topology(f)).ToList();
            Indexes = Rows("indexes").Select(f => new TopologyIndex(f)).ToList();
            Nodes = Rows("nodes").Select(f => new IndexNode(f)).ToList();
            Structures = Rows("structures").Select(f => new Structure(f)).ToList();
            Relations = Rows("relations").Select(f => new Relation(f)).ToList();
        }

        /// <summary>Account name to its current (plain) password.</summary>
        public Dictionary<string, string> Accounts { get; }
        public List<Topology> Topologies { get; }
        public List<TopologyIndex> Indexes { get; }
        public List<IndexNode> Nodes { get; }
        public List<Structure> Structures { get; }
        public List<Relation> Relations { get; }

        /// <summary>Reads the data file.</summary>
        public static StandInData Load(string path)
        {
            return new StandInData(path);
        }

        /// <summary>The name of the topology with the ID.</summary>
        public string TopologyName(Guid id)
        {
            return Topologies.First(t => t.ID == id).Name;
        }

        /// <summary>The relation a structure belongs to.</summary>
        public Relation RelationOf(Structure s)
        {
            return Relations.First(r => r.Holds(s));
        }

        private List<string[]> Rows(string section)
        {
            return sections_.TryGetValue(section, out List<string[]> rows) ? rows : new List<string[]>();
        }
    }
}
