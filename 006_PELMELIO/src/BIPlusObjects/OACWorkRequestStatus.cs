/*
 * Plain property classes that mirror the JSON fields of a work request status reply, including its
 * list of resources. Metadata declares no members and carries nothing.
 */
using System;
using System.Collections.Generic;

namespace PELMELIO.BIPlusObjects
{
    public class Metadata
    {
    }

    public class Resource
    {
        public string actionResult { get; set; }
        public object resourceUri { get; set; }
        public string resourceType { get; set; }
        public string id { get; set; }
        public Metadata metadata { get; set; }
    }
    public class OACWorkRequestStatus
    {
        public string id { get; set; }
        public string operationType { get; set; }
        public string resourceType { get; set; }
        public string status { get; set; }
        public List<Resource> resources { get; set; }
        public object Errors { get; set; }
        public double percentComplete { get; set; }
        public DateTime timeAccepted { get; set; }
        public DateTime timeStarted { get; set; }
        /// <summary>
        /// Typed as object, unlike the DateTime start fields, so it can hold null or any JSON
        /// shape. resourceUri and Errors are likewise untyped.
        /// </summary>
        public object timeFinished { get; set; }
    }
}
