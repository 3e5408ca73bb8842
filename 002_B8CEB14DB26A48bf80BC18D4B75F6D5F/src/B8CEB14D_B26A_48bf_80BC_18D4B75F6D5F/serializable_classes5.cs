/*
 * Declares containers for paged lists of tags, users and jobs, with Link taken from the PBCS
 * namespace. TagList and IPMJobs share one pattern: items, links, a total count and a has-more
 * flag. UserList holds only items and a count. Except for TagList, these types carry no
 * attributes, so their property names serve directly as keys and must keep their exact spelling
 * and casing.
 */
using System.Collections.Generic;
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.PBCS;
using System.Linq;
using System.Runtime.Serialization;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{   
    //Generic List of Tags
    public class TagList
    {
        /// <summary>
        /// The Name values tie these PascalCase properties to lower-camel keys such as items,
        /// links, totalResults and hasMore.
        /// </summary>
        [DataMember(Name = "items")]
        public List<TagItem> Items { get; set; }

        [DataMember(Name = "links")]
        public List<Link> Links { get; set; }

        [DataMember(Name = "totalResults")]
        public int TotalResults { get; set; }


        [DataMember(Name = "hasMore")]
        public bool HasMore { get; set; }
    }

    //Generic info about any user
    public class UserInfo
    {
        public string name { get; set; }

        public string displayName { get; set; }
    }

    //Generic list of any users from group members
    public class UserList
    {
        public List<UserInfo> items { get; set; }
        public int totalResults { get; set; }
    }

    //all the jobs
    public class IPMJobs
    {
        public List<Link> links { get; set; }
        public List<IPMJobItem> items { get; set; }
        /// <summary>
        /// totalResults and hasMore are stored as given; nothing here checks them against the
        /// length of items.
        /// </summary>
        public int totalResults { get; set; }
        public bool hasMore { get; set; }
    }

    //single job
    public class IPMJobItem
    {
        public int jobId { get; set; }
        public string jobUuid { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string jobType { get; set; }
        public string srcCube { get; set; }
        public string tgtCube { get; set; }
        public string jobRunStatus { get; set; }
        /// <summary>
        /// Run times, like created and modified below, are strings, so no date parsing happens in
        /// this type.
        /// </summary>
        public string jobStartRunTime { get; set; }
        public string jobEndRunTime { get; set; }
        public bool paginationRequired { get; set; }
        public string displayName { get; set; }
        public string objectType { get; set; }
        public string path { get; set; }
        public string displayPath { get; set; }
        public string parentId { get; set; }
        public string created { get; set; }
        public string modified { get; set; }
        public string modifiedBy { get; set; }
        /// <summary>
        /// operations and links in IPMJobs are lists that stay null unless assigned.
        /// </summary>
        public List<string> operations { get; set; }
        public string id { get; set; }

        /// <summary>
        /// The underscore-prefixed properties are distinct members, each bound to its own key.
        /// Nothing in this type copies values between them and their unprefixed namesakes.
        /// </summary>
        public string _jobUuid { get; set; }
        public int _jobId { get; set; }
        public string _jobType { get; set; }
        public string _srcCube { get; set; }
        public string _tgtCube { get; set; }
        public string _jobRunStatus { get; set; }
        public string _jobStartRunTime { get; set; }
        public string _jobEndRunTime { get; set; }
        public bool _paginationRequired { get; set; }
    }

}
