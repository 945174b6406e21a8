/*
 * Fetches conference data from hard-coded HTTP endpoints and turns each reply into domain or
 * client objects, with one public method per resource. Every method follows the same pattern:
 * create an HttpWebRequest, send it, read the reply inside a using block so the response is
 * disposed, and return what was parsed. The Collection types are read as XML with
 * DataContractSerializer straight from the response stream. The Client types and the other JSON
 * results are read into a string first and parsed with Json.NET. The invoke methods write a POST
 * body before reading the reply. Any failure (network, HTTP status or parsing) is rethrown as
 * WebServiceNotWorkingException, so callers only have to catch that one type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Security;
using System.Text;
using Newtonsoft.Json;
using JALDANIA.Mobile.Data.Domain;
using JALDANIA.Mobile.Data.Domain.Collection;

namespace JALDANIA.Mobile.Core
{
    /// <summary>
    /// Has no fields, and every method builds its own request, so calls share no state and can run
    /// in any order.
    /// </summary>
    public class JaldaniaMobileWebserviceConsumer
    {
        /// <summary>
        /// Returns the session collection deserialized from the XML reply.
        /// </summary>
        public SessionCollection consumeSession()
        { 
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                SessionCollection sessions = null;
                // The as-cast gives an HttpWebRequest for an http or https address; if it ever
                // gave null, the NullReferenceException on the next line would also be caught and
                // wrapped below.
                request = WebRequest.Create("http://webservices.conference.example/programme/JaldaniaMobile.svc/sessions") as HttpWebRequest;
                request.Method = "GET";

                // GetResponse blocks until the reply arrives and throws WebException on error
                // status codes such as 404 or 500, which lands in the catch. The using disposes
                // the response, and with it the stream, once reading is done.
                using (response = request.GetResponse() as HttpWebResponse)
                {
                    // The XML root element and namespace must match SessionCollection's data
                    // contract; if they don't, ReadObject throws, and that error is wrapped like
                    // any other.
                    System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(SessionCollection));
                    sessions = (SessionCollection)serializer.ReadObject(response.GetResponseStream());
                }
                return sessions;
            }
            catch (Exception e)
            {
                // The original exception is kept as InnerException, so the real cause (timeout,
                // HTTP status or parse error) stays available to callers.
                throw new WebServiceNotWorkingException("webservice not working",e);
            }
        }

        /// <summary>
        /// Parses a JSON array into ClientRoom objects. Callers get whatever collection Json.NET
        /// builds for IEnumerable, and a body of null gives null rather than an empty sequence.
        /// </summary>
        public IEnumerable<ClientRoom> consumeRooms()
        {
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                IEnumerable<ClientRoom> rooms = null;
                request = WebRequest.Create("http://admin.conference.example/api/Room") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                { 
                    // The whole body is read into one string before parsing, so memory use grows
                    // with the size of the reply.
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    rooms = JsonConvert.DeserializeObject<IEnumerable<ClientRoom>>(reader.ReadToEnd());
               }
                return rooms;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            }
        }

        /// <summary>
        /// Same XML pattern as consumeSession, deserialized as SessionTypeCollection.
        /// </summary>
        public SessionTypeCollection consumeSessionTypes()
        {
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                SessionTypeCollection sessionTypes = null;
                request = WebRequest.Create("http://webservices.conference.example/programme/JaldaniaMobile.svc/sessiontypes") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(SessionTypeCollection));
                    sessionTypes = (SessionTypeCollection)serializer.ReadObject(response.GetResponseStream());
                }
                return sessionTypes;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            }
        }

        /// <summary>
        /// Unlike the other methods this one is static, so it needs no instance. It parses the JSON
        /// reply into a VotingAdress and returns it wrapped in a new ClientVotingAdress.
        /// </summary>
        public static ClientVotingAdress consumeVotingAdress()
        {
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                VotingAdress votingAddress = null;
                request = WebRequest.Create("http://webservices.conference.example/programme/JaldaniaMobile.svc/votingadress") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    votingAddress = JsonConvert.DeserializeObject<VotingAdress>(reader.ReadToEnd());
                }
                // The wrapper is built after the using block has disposed the response, so its
                // constructor gets only the parsed object. If the body was null, it gets null.
                return new ClientVotingAdress(votingAddress);
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            }
        }

        /// <summary>
        /// Reads the committees as XML into a CommitteeCollection, following the same steps as
        /// consumeSession.
        /// </summary>
        public CommitteeCollection consumeCommittee()
        {
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                CommitteeCollection committee = null;
                request = WebRequest.Create("http://webservices.conference.example/programme/JaldaniaMobile.svc/committees") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(CommitteeCollection));
                    committee = (CommitteeCollection)serializer.ReadObject(response.GetResponseStream());
                }
                return committee;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            }
        }

        /// <summary>
        /// Reads the presentations as XML into a PresentationCollection; any failure comes back
        /// wrapped.
        /// </summary>
        public PresentationCollection consumePresentations()
        {
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                PresentationCollection presentations = null;
                request = WebRequest.Create("http://webservices.conference.example/programme/JaldaniaMobile.svc/presentations") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(PresentationCollection));
                    presentations = (PresentationCollection)serializer.ReadObject(response.GetResponseStream());
                }
                return presentations;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            }
         }

        /// <summary>
        /// Reads abstracts as JSON into ClientAbstract objects. No DataContract type is used here,
        /// so only Json.NET's property matching applies.
        /// </summary>
        public IEnumerable<ClientAbstract> consumeAbstract()
        { 
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                IEnumerable<ClientAbstract> abs = null;
                request = WebRequest.Create("http://webservices.conference.example/programme/JaldaniaMobile.svc/abstracteds") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    // Json.NET ignores JSON members that have no matching property, so extra
                    // fields in the reply don't cause an error.
                    abs = JsonConvert.DeserializeObject<IEnumerable<ClientAbstract>>(reader.ReadToEnd());
                }
                return abs;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            }

        }

        /// <summary>
        /// Reads the people list as JSON into ClientPeople objects.
        /// </summary>
        public IEnumerable<ClientPeople> consumePeople()
        {
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                IEnumerable<ClientPeople> people = null;
                request = WebRequest.Create("http://webservices.conference.example/programme/JaldaniaMobile.svc/peoples") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    people = JsonConvert.DeserializeObject<IEnumerable<ClientPeople>>(reader.ReadToEnd());
                }
                return people;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            }
        }

        /// <summary>
        /// Reads the links between people as JSON into ClientLinkedPeople objects. Nothing here
        /// checks them against the results of consumePeople.
        /// </summary>
        public IEnumerable<ClientLinkedPeople> consumeLinkedPeople()
        {
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                IEnumerable<ClientLinkedPeople> linkedPeople = null;
                request = WebRequest.Create("http://webservices.conference.example/programme/JaldaniaMobile.svc/linkedpeoples") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    linkedPeople = JsonConvert.DeserializeObject<IEnumerable<ClientLinkedPeople>>(reader.ReadToEnd());
                }
                return linkedPeople;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            }  
        }

        /// <summary>
        /// Reads exhibitors as JSON from the admin API, the same service used by consumeRooms.
        /// </summary>
        public IEnumerable<ClientExhibitor> consumeExhibitor()
        { 
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                IEnumerable<ClientExhibitor> exhibitors = null;
                request = WebRequest.Create("http://admin.conference.example/api/Exhibitor") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    exhibitors = JsonConvert.DeserializeObject<IEnumerable<ClientExhibitor>>(reader.ReadToEnd());
                }
                return exhibitors;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            }
        }

        /// <summary>
        /// Reads roadmaps as XML into a RoadmapCollection.
        /// </summary>
        public RoadmapCollection consumeRoadmap()
        { 
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                RoadmapCollection roadmap = null;
                request = WebRequest.Create("http://webservices.conference.example/programme/JaldaniaMobile.svc/roadmaps") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(RoadmapCollection));
                    roadmap = (RoadmapCollection)serializer.ReadObject(response.GetResponseStream());
                }
                return roadmap;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            
            }
        }

        /// <summary>
        /// Targets a different service path from the programme methods, but uses the same
        /// DataContractSerializer steps, so the reply must match AffiliatedEventCollection's
        /// contract.
        /// </summary>
        public AffiliatedEventCollection consumeAffiliatedEvent()
        {
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                AffiliatedEventCollection affiliatedEvents = null;
                request = WebRequest.Create("http://webservices.conference.example/Event/Events.svc/events") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(AffiliatedEventCollection));
                    affiliatedEvents = (AffiliatedEventCollection)serializer.ReadObject(response.GetResponseStream());
                }
                return affiliatedEvents;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);

            }
        }

        

        /// <summary>
        /// Reads roadmap sessions as XML into a RoadmapSessionCollection. It is fetched separately
        /// from consumeRoadmap, and the two results are returned independently.
        /// </summary>
        public RoadmapSessionCollection consumeRoadmapSession()
        {
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                RoadmapSessionCollection roadmapSession = null;
                request = WebRequest.Create("http://webservices.conference.example/programme/JaldaniaMobile.svc/roadmapsession") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(RoadmapSessionCollection));
                    roadmapSession = (RoadmapSessionCollection)serializer.ReadObject(response.GetResponseStream());
                }
                return roadmapSession;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);

            }
        }

        /// <summary>
        /// Reads time slots as XML into a TimeSlotCollection.
        /// </summary>
        public TimeSlotCollection consumeTimeSlot()
        { 
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                TimeSlotCollection timeSlots = null;
                request = WebRequest.Create("http://webservices.conference.example/programme/JaldaniaMobile.svc/timeslot") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(TimeSlotCollection));
                    timeSlots = (TimeSlotCollection)serializer.ReadObject(response.GetResponseStream());
                }
                return timeSlots;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            
            }
        }

        /// <summary>
        /// Sends three requests one after another and returns three entries in a fixed order: index
        /// 0 ROOM, 1 EXHIBITION, 2 GVEXHIBITION. If the second request fails, the ROOM entry
        /// already parsed is dropped and the caller gets only the wrapped exception, never a
        /// partial list.
        /// </summary>
        public IList<ClientFloorPlan> consumeFloorPlan()
        {
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                List<ClientFloorPlan> floorPlans = new List<ClientFloorPlan>();

                // The request and response variables are reused for each call; each using disposes
                // its response before the next request is created.
                request = WebRequest.Create("http://admin.conference.example/api/Room/GetMap") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    // Each body is a JSON string literal, so DeserializeObject<string> strips the
                    // surrounding quotes and unescapes it. A literal null gives a null image.
                    var image = JsonConvert.DeserializeObject<string>(reader.ReadToEnd());
                    // Each entry stores the enum value together with a matching label string, and
                    // the two are set side by side here.
                    floorPlans.Add(new ClientFloorPlan(image,FloorPlanType.ROOM,"ROOM"));
                }

                request = WebRequest.Create("http://admin.conference.example/api/Exhibitor/GetMap") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    var image = JsonConvert.DeserializeObject<string>(reader.ReadToEnd());
                    // Second request, same steps, stored as the EXHIBITION entry.
                    floorPlans.Add(new ClientFloorPlan(image,FloorPlanType.EXHIBITION,"EXHIBITION"));
                }

                request = WebRequest.Create("http://admin.conference.example/api/GVExhibitor/GetMap") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    var image = JsonConvert.DeserializeObject<string>(reader.ReadToEnd());
                    // Third request; this entry is added last, so it is always at index 2.
                    floorPlans.Add(new ClientFloorPlan(image,FloorPlanType.GVEXHIBITION, "GVEXHIBITION"));
                }
                return floorPlans;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);

            }

        }

        /// <summary>
        /// Reads general information items as JSON into ClientGeneralInfo objects.
        /// </summary>
        public IEnumerable<ClientGeneralInfo> consumeGeneralInfo()
        { 
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                IEnumerable<ClientGeneralInfo> genInfo = null;
                request = WebRequest.Create("http://admin.conference.example/api/GeneralInformation") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    genInfo = JsonConvert.DeserializeObject<IEnumerable<ClientGeneralInfo>>(reader.ReadToEnd());
                }
                return genInfo;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);

            }
        }

        /// <summary>
        /// Reads the notification endpoint and returns its items parsed as ClientNews.
        /// </summary>
        public IEnumerable<ClientNews> consumeNews()
        {
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                IEnumerable<ClientNews> news = null;
                request = WebRequest.Create("http://admin.conference.example/api/Notification") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    news = JsonConvert.DeserializeObject<IEnumerable<ClientNews>>(reader.ReadToEnd());
                }
                return news;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            
            }
        }

        /// <summary>
        /// Reads the GV exhibitors as JSON. Their map image is fetched separately, by
        /// consumeFloorPlan.
        /// </summary>
        public IEnumerable<ClientGVExhibitor> consumeGVExhibitor()
        {
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                IEnumerable<ClientGVExhibitor> gvExhibitors = null;
                request = WebRequest.Create("http://admin.conference.example/api/GVExhibitor") as HttpWebRequest;
                request.Method = "GET";

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    gvExhibitors = JsonConvert.DeserializeObject<IEnumerable<ClientGVExhibitor>>(reader.ReadToEnd());
                }
                return gvExhibitors;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);

            }
        }

        /// <summary>
        /// Takes its address from Constants.SatelliteDataUrl rather than a literal, and parses the
        /// JSON array into Satellite objects.
        /// </summary>
        public IEnumerable<Satellite> consumeSatellite()
        {
            try
            {
                HttpWebRequest request = WebRequest.Create(Constants.SatelliteDataUrl) as HttpWebRequest;
                request.Method = "GET";

                // Returning from inside the using is fine: the result is fully computed before
                // Dispose runs, as control leaves the block.
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    return JsonConvert.DeserializeObject<IEnumerable<Satellite>>(reader.ReadToEnd());
                }
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);
            }
        }

        //rest/post
        public List<int> invokeBookmark(string username)
        {
            // Posts the username as an XML string and returns the list of integers the service
            // sends back, unchanged.
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                List<int> bookmarks = null;
                request = WebRequest.Create("http://webservices.conference.example/programme/JaldaniaMobile.svc/bookmark") as HttpWebRequest;


                request.Method = "POST";
                // SecurityElement.Escape replaces the XML special characters with entities (for
                // example, a&b becomes a&amp;b), so the name can't close the element early or
                // inject markup.
                string data = SecurityElement.Escape(username);
                // The body is a single string element in the DataContract serialization namespace,
                // the same form DataContractSerializer writes for a plain string value.
                byte[] d_byte = Encoding.UTF8.GetBytes("<string xmlns='http://schemas.microsoft.com/2003/10/Serialization/'>" + data + "</string>");
                request.ContentType = "application/xml";
                // ContentLength counts UTF-8 bytes, not characters: a name containing é adds two
                // bytes for that letter. That is why the length is taken from d_byte, and it has
                // to be set before the request stream is opened.
                request.ContentLength = d_byte.Length;

                // The body must be fully written before GetResponse is called, because that call
                // sends the request.
                using (Stream writer = request.GetRequestStream())
                {
                    writer.Write(d_byte, 0, d_byte.Length);
                    writer.Close();
                }


                using (response = request.GetResponse() as HttpWebResponse)
                {
                    // The reply is read as XML for List<int>, i.e. an array of int elements; any
                    // other shape makes ReadObject throw.
                    System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(List<int>));
                    bookmarks = (List<int>)serializer.ReadObject(response.GetResponseStream());
                }
                return bookmarks;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);

            }
        }

        /// <summary>
        /// Posts the credentials as JSON and returns the integer in the reply. userResult starts at
        /// 0, but on success it is always overwritten, and on failure an exception is thrown
        /// instead of returning 0.
        /// </summary>
        public int invokeProfile(string email, string Password)
        { 
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                // Json.NET serializes DelgateInfo by its property names, so the body carries
                // DelegateEmail and Password set from the arguments.
                DelgateInfo userInfo = new DelgateInfo();
                userInfo.DelegateEmail = email;
                userInfo.Password = Password;

                int userResult = 0;
                request = WebRequest.Create("https://webservices.conference.example/programme/JaldaniaMobile.svc/profile") as HttpWebRequest;
                request.Method = "POST";
                // The content type tells the service to read the body as JSON, matching the
                // SerializeObject output below.
                request.ContentType = "application/json";
                string json = JsonConvert.SerializeObject(userInfo);

                // No ContentLength is set here, so HttpWebRequest determines it from the written
                // data. StreamWriter writes UTF-8 without a byte order mark by default.
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
               }

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    // The reply must be a bare JSON number such as 42. Text that can't convert to
                    // int makes DeserializeObject throw, and that is wrapped like every other
                    // failure.
                    userResult = JsonConvert.DeserializeObject<int>(reader.ReadToEnd());
                }
                return userResult;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);

            }
        }

        /// <summary>
        /// Sends the same JSON credential body as invokeProfile to a different path and returns the
        /// parsed ProfileInfo. A reply of null gives a null result rather than an exception.
        /// </summary>
        public ProfileInfo invokeProfileInfo(string email, string Password)
        { 
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                DelgateInfo userInfo = new DelgateInfo();
                userInfo.DelegateEmail = email;
                userInfo.Password = Password;

                request = WebRequest.Create("https://webservices.conference.example/programme/JaldaniaMobile.svc/profileInfo") as HttpWebRequest;
                request.Method = "POST";
                request.ContentType = "application/json";

                ProfileInfo restResult = null;
                string json = JsonConvert.SerializeObject(userInfo);

                // Disposing the writer closes the request stream, which completes the body before
                // GetResponse sends the request.
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
                }

                using (response = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    // JSON members are matched to ProfileInfo properties by name, and any property
                    // missing from the reply keeps its default value.
                    restResult = JsonConvert.DeserializeObject<ProfileInfo>(reader.ReadToEnd());
                }
                return restResult;
            }
            catch (Exception e)
            {
                throw new WebServiceNotWorkingException("webservice not working", e);

            }
        
        }

    }
}
