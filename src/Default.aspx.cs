/*
 * Serves a page whose Syncfusion TreeGrid is bound on load to a hierarchical task list, and
 * exposes a static page method that returns a second, deeper task tree as JSON. Both trees are
 * built in memory from hard-coded BusinessObject nodes. Each node's Children list holds its
 * sub-rows, and a null Children marks a leaf. Page_Load binds the two-level tree from
 * GetDataSource to the Treegrid control declared in the designer partial. ModifiedData instead
 * creates a throwaway page instance, calls RefreshDataSource and serializes the four-level result
 * for client script to fetch. The two paths share no state, and each call builds fresh lists.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Syncfusion.JavaScript.Web;
using System.Web.Services;

namespace TreeGridSample
{
    public
    partial class TreeGridDefault : System.Web.UI.Page
    {

        /// <summary>
        /// Runs on every request, including postbacks, since there is no IsPostBack check, so each
        /// load rebuilds the list and rebinds the grid.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The list carries its hierarchy through each node's Children property; no parent-id
            // links are set on any node.
            Treegrid.DataSource = GetDataSource();
            // DataBind must follow the DataSource assignment, because setting the source alone
            // does not bind the rows to the control.
            Treegrid.DataBind();
        }

        /// <summary>
        /// Builds a fresh two-level tree on each call: three parents (Ids 1, 5, 10) holding 3, 4
        /// and 5 children, so Ids 1 through 15 are each used once. Dates and PercentDone are plain
        /// strings passed through untouched. Duration, Priority and Approved are left at their
        /// defaults (0, null, false).
        /// </summary>
        public List<BusinessObject> GetDataSource()
        {

            // The top-level list holds only parent rows; children live inside each parent's
            // Children list, not here.
            List<BusinessObject> dataSource = new List<BusinessObject>();

            // The collection initializer sets Children in the same expression, so these parents
            // never exist with a null Children list.
            dataSource.Add(new BusinessObject()
            {
                Id = 1,
                Name = "Parent Task 1",
                StartDate = "02/23/2014",
                EndDate = "02/27/2014",
                PercentDone = "40",
                Children = new List<BusinessObject>()
                        {
                        new BusinessObject()
                            {
                                // Leaf rows omit Children and leave it null, which is how this
                                // data marks a row with no sub-rows.
                                Id= 2, 
                                Name= "Child Task 1",
                                StartDate= "02/23/2014",
                                EndDate= "02/27/2014",
                                PercentDone= "40"
                            },
                            new BusinessObject()
                            {
                                Id= 3, 
                                Name= "Child Task 2",
                                StartDate= "02/23/2014",
                                EndDate= "02/27/2014",
                                PercentDone= "40",
                                
                            },
                            new BusinessObject()
                            {
                                Id= 4, 
                                Name= "Child Task 3",
                                StartDate= "02/23/2014",
                                EndDate= "02/27/2014",
                                PercentDone= "40"
                            },
                        }
            }
            );

            // Second parent, covering Ids 5 to 9. Its children's dates are written out separately
            // and are not computed from the parent's range.
            dataSource.Add(new BusinessObject()
            {
                Id = 5,
                Name = "Parent Task 2",
                StartDate = "03/14/2014",
                EndDate = "03/18/2014",
                PercentDone = "40",
                Children = new List<BusinessObject>()
                        {
                            new BusinessObject()
                            {
                                Id= 6, 
                                Name= "Child Task 1",
                                StartDate= "03/02/2014",
                                EndDate= "03/06/2014",
                                PercentDone= "40"
                            },
                            new BusinessObject()
                            {
                                Id= 7, 
                                Name= "Child Task 2",
                                StartDate= "03/02/2014",
                                EndDate= "03/06/2014",
                                PercentDone= "40"
                            },
                            new BusinessObject()
                            {
                                Id= 8, 
                                Name= "Child Task 3",
                                StartDate= "03/02/2014",
                                EndDate= "03/06/2014",
                                PercentDone= "40"
                            },
                            new BusinessObject()
                            {
                                Id= 9, 
                                Name= "Child Task 4",
                                StartDate= "03/02/2014",
                                EndDate= "03/06/2014",
                                PercentDone= "40"
                            },
                        }
            }
            );

            // Third parent, covering Ids 10 to 15, is the largest group with five children.
            dataSource.Add(new BusinessObject()
            {
                Id = 10,
                Name = "Parent Task 3",
                StartDate = "03/09/2014",
                EndDate = "03/13/2014",
                PercentDone = "40",
                Children = new List<BusinessObject>()
                        {
                            new BusinessObject()
                            {
                                Id = 11, 
                                Name= "Child Task 1",
                                StartDate= "03/9/2014",
                                EndDate= "03/13/2014",
                                PercentDone= "40"
                            },
                            new BusinessObject()
                            {
                                Id= 12, 
                                Name= "Child Task 2",
                                StartDate= "03/9/2014",
                                EndDate= "03/13/2014",
                                PercentDone= "40"
                            },
                            new BusinessObject()
                            {
                                Id= 13, 
                                Name= "Child Task 3",
                                StartDate= "03/9/2014",
                                EndDate= "03/13/2014",
                                PercentDone= "40"
                            },
                            new BusinessObject()
                            {
                                Id=  14, 
                                Name= "Child Task 4",
                                StartDate= "03/9/2014",
                                EndDate= "03/13/2014",
                                PercentDone= "40"
                            },
                            new BusinessObject()
                            {
                                Id= 15, 
                                Name= "Child Task 5",
                                StartDate= "03/9/2014",
                                EndDate= "03/13/2014",
                                PercentDone= "40"
                            },
                        }
            }
            );

            // Returns three root entries, with 12 rows nested beneath them.
            return dataSource;
        }


        /// <summary>
        /// Builds a four-level tree by index: one root (Id 1), three phases (Ids 2, 10, 18), one
        /// module under each phase (3, 11, 19), and six tasks per module (4–9, 12–17, 20–25), 25
        /// nodes in all. Unlike GetDataSource it also sets Priority, Duration and Approved. In this
        /// file it is called only from ModifiedData.
        /// </summary>
        public List<BusinessObject> RefreshDataSource()
        {

            List<BusinessObject> dataSource = new List<BusinessObject>();

            // The root is added with no Children, so the next step must create that list before
            // anything can be added under it.
            dataSource.Add(new BusinessObject()
            {
                Id = 1,
                Name = "Implementation Phase",
                StartDate = "02/17/2014",
                EndDate = "02/27/2014",
                Priority = "Normal",


            });

            // Children is null until assigned here, and calling Add first would throw
            // NullReferenceException. The same assign-then-add order repeats at every level below.
            dataSource[0].Children = new List<BusinessObject>();
            dataSource[0].Children.Add(new BusinessObject()
           {
               Id = 2,
               Name = "Phase 1",
               StartDate = "02/17/2014",
               EndDate = "02/27/2014",
               Priority = "High",
           }
            );

            // Reaches the module through Children[0], which works only because Phase 1 was just
            // added as the first child. Reordering the Adds would point these index paths at a
            // different node.
            dataSource[0].Children[0].Children = new List<BusinessObject>();
            dataSource[0].Children[0].Children.Add(new BusinessObject()
            {
                Id = 3,
                Name = "Implementation Module 1",
                StartDate = "02/17/2014",
                EndDate = "02/27/2014",
                Priority = "Normal",
            }
             );

            dataSource[0].Children[0].Children[0].Children = new List<BusinessObject>();
            // Six tasks are appended in order, so their positions 0–5 follow insertion order.
            // Duration is an int here, while PercentDone stays a string such as "50".
            dataSource[0].Children[0].Children[0].Children.Add(new BusinessObject()
            {
                Id = 4,
                Name = "Development Task 1",
                StartDate = "02/17/2014",
                EndDate = "02/19/2014",
                Duration = 3,
                PercentDone = "50",
                Priority = "Critical",
                Approved = true,

            }
             );

            dataSource[0].Children[0].Children[0].Children.Add(new BusinessObject()
            {
                Id = 5,
                Name = "Development Task 2",
                StartDate = "02/17/2014",
                EndDate = "02/19/2014",
                Duration = 3,
                PercentDone = "50",
                Priority = "Low",
                Approved = true,

            }
             );

            dataSource[0].Children[0].Children[0].Children.Add(new BusinessObject()
            {
                Id = 6,
                Name = "Testing",
                StartDate = "02/20/2014",
                EndDate = "02/21/2014",
                Duration = 2,
                PercentDone = "0",
                Priority = "Normal",
                Approved = false,


            }
            );
            dataSource[0].Children[0].Children[0].Children.Add(new BusinessObject()
            {
                Id = 7,
                Name = "Bug fix",
                StartDate = "02/24/2014",
                EndDate = "02/25/2014",
                Duration = 2,
                PercentDone = "0",
                Priority = "Low",
                Approved = false,


            }
            );

            dataSource[0].Children[0].Children[0].Children.Add(new BusinessObject()
            {
                Id = 8,
                Name = "Customer review meeting",
                StartDate = "02/26/2014",
                EndDate = "02/27/2014",
                Duration = 2,
                PercentDone = "0",
                Priority = "High",
                Approved = true,

            }
            );

            // This row has Duration 0 and equal start and end dates. PercentDone is not set, so it
            // stays null rather than "0".
            dataSource[0].Children[0].Children[0].Children.Add(new BusinessObject()
            {
                Id = 9,
                Name = "Phase 1 complete",
                StartDate = "02/27/2014",
                EndDate = "02/27/2014",
                Duration = 0,
                Priority = "Low",
                Approved = false,

            }
            );

            // Phase 2 lands at Children[1] because Phase 1 already holds index 0, and the paths
            // that follow depend on that index.
            dataSource[0].Children.Add(new BusinessObject()
            {
                Id = 10,
                Name = "Phase 2",
                StartDate = "02/17/2014",
                EndDate = "02/28/2014",
                Priority = "High",
            }
            );

            // Phase 2's Children is still null after its initializer, so it gets its own new list
            // before its module is added.
            dataSource[0].Children[1].Children = new List<BusinessObject>();
            dataSource[0].Children[1].Children.Add(new BusinessObject()
            {
                Id = 11,
                Name = "Implementation Module 2",
                StartDate = "02/17/2014",
                EndDate = "02/28/2014",
                Priority = "Normal",
            }
             );

            dataSource[0].Children[1].Children[0].Children = new List<BusinessObject>();
            dataSource[0].Children[1].Children[0].Children.Add(new BusinessObject()
            {
                Id = 12,
                Name = "Development Task 1",
                StartDate = "02/17/2014",
                EndDate = "02/20/2014",
                Duration = 4,
                PercentDone = "50",
                Priority = "High",
                Approved = false,

            }
             );

            dataSource[0].Children[1].Children[0].Children.Add(new BusinessObject()
            {
                Id = 13,
                Name = "Development Task 2",
                StartDate = "02/17/2014",
                EndDate = "02/20/2014",
                Duration = 4,
                PercentDone = "50",
                Priority = "Critical",
                Approved = true,

            }
             );

            dataSource[0].Children[1].Children[0].Children.Add(new BusinessObject()
            {
                Id = 14,
                Name = "Testing",
                StartDate = "02/21/2014",
                EndDate = "02/24/2014",
                Duration = 2,
                PercentDone = "0",
                Priority = "Normal",
                Approved = true,

            }
            );
            dataSource[0].Children[1].Children[0].Children.Add(new BusinessObject()
            {
                Id = 15,
                Name = "Bug fix",
                StartDate = "02/25/2014",
                EndDate = "02/26/2014",
                Duration = 2,
                PercentDone = "0",
                Priority = "Critical",
                Approved = false,

            }
            );

            dataSource[0].Children[1].Children[0].Children.Add(new BusinessObject()
            {
                Id = 16,
                Name = "Customer review meeting",
                StartDate = "02/27/2014",
                EndDate = "02/28/2014",
                Duration = 2,
                PercentDone = "0",
                Priority = "High",
                Approved = false,

            }
            );

            dataSource[0].Children[1].Children[0].Children.Add(new BusinessObject()
            {
                Id = 17,
                Name = "Phase 2 complete",
                StartDate = "02/28/2014",
                EndDate = "02/28/2014",
                Duration = 0,
                Priority = "Low",
                Approved = true,

            }
            );

            // Phase 3 becomes Children[2], which is the index used in the paths below.
            dataSource[0].Children.Add(new BusinessObject()
            {
                Id = 18,
                Name = "Phase 3",
                StartDate = "02/17/2014",
                EndDate = "02/27/2014",
                Priority = "Critical",
            }
            );

            // Same assign-then-add order as the other phases: without this new list, the Add on
            // the next line would throw.
            dataSource[0].Children[2].Children = new List<BusinessObject>();
            dataSource[0].Children[2].Children.Add(new BusinessObject()
            {
                Id = 19,
                Name = "Implementation Module 3",
                StartDate = "02/17/2014",
                EndDate = "02/27/2014",
                Priority = "High",
            }
             );

            dataSource[0].Children[2].Children[0].Children = new List<BusinessObject>();
            dataSource[0].Children[2].Children[0].Children.Add(new BusinessObject()
            {
                Id = 20,
                Name = "Development Task 1",
                StartDate = "02/17/2014",
                EndDate = "02/19/2014",
                Duration = 3,
                PercentDone = "50",
                Priority = "High",
                Approved = false,

            }
             );

            dataSource[0].Children[2].Children[0].Children.Add(new BusinessObject()
            {
                Id = 21,
                Name = "Development Task 2",
                StartDate = "02/17/2014",
                EndDate = "02/19/2014",
                Duration = 3,
                PercentDone = "50",
                Priority = "Critical",
                Approved = true,

            }
             );

            dataSource[0].Children[2].Children[0].Children.Add(new BusinessObject()
            {
                Id = 22,
                Name = "Testing",
                StartDate = "02/20/2014",
                EndDate = "02/21/2014",
                Duration = 2,
                PercentDone = "0",
                Priority = "High",
                Approved = false,

            }
            );
            dataSource[0].Children[2].Children[0].Children.Add(new BusinessObject()
            {
                Id = 23,
                Name = "Bug fix",
                StartDate = "02/24/2014",
                EndDate = "02/25/2014",
                Duration = 2,
                PercentDone = "0",
                Priority = "Low",
                Approved = true,

            }
            );

            dataSource[0].Children[2].Children[0].Children.Add(new BusinessObject()
            {
                Id = 24,
                Name = "Customer review meeting",
                StartDate = "02/26/2014",
                EndDate = "02/27/2014",
                Duration = 2,
                PercentDone = "0",
                Priority = "Normal",
                Approved = false,

            }
            );

            dataSource[0].Children[2].Children[0].Children.Add(new BusinessObject()
            {
                Id = 25,
                Name = "Phase 3 complete",
                StartDate = "02/27/2014",
                EndDate = "02/27/2014",
                Duration = 0,
                Priority = "Critical",
                Approved = true,

            }
            );



            // Returns a one-element list; the other 24 nodes are reachable only through nested
            // Children lists.
            return dataSource;
        }

        /// <summary>
        /// As a public static method marked [WebMethod] on a page, it can be called from client
        /// script as an ASP.NET AJAX page method. Because it is static, it cannot reach this
        /// request's page instance or its Treegrid.
        /// </summary>
        [WebMethod]
        public static string ModifiedData()
        {
            // This bare instance exists only to call the instance method RefreshDataSource. It
            // never runs the page lifecycle, so Page_Load and data binding do not happen.
            TreeGridDefault page = new TreeGridDefault();
            // JavaScriptSerializer writes public properties under their property names, so the
            // JSON keys are StartDate, Name and so on, not the private field names. Unset
            // reference properties such as ResourceID come out as null.
            System.Web.Script.Serialization.JavaScriptSerializer javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            // The method returns JSON already as a string, so the page-method response carries it
            // as a string value, and client code must parse that text again to get the object
            // tree.
            return javaScriptSerializer.Serialize(page.RefreshDataSource());
        }


        /// <summary>
        /// Acts as both grid row and tree node, because each instance's Children list holds its
        /// sub-rows recursively. Every property is a plain get/set over a private field with no
        /// validation, so any value, including null, is stored exactly as given.
        /// </summary>
        public class BusinessObject
        {
            /// <summary>
            /// Dates are kept as strings like "02/17/2014" and are never parsed in this class.
            /// </summary>
            private string startdate;

            public string StartDate
            {
                get { return startdate; }
                set { startdate = value; }
            }
            private int id;

            public int Id
            {
                get { return id; }
                set { id = value; }
            }

            /// <summary>
            /// The backing field name differs from the Name property, and serialization sees only
            /// Name.
            /// </summary>
            private string taskname;

            public string Name
            {
                get { return taskname; }
                set { taskname = value; }
            }
            private string enddate;

            public string EndDate
            {
                get { return enddate; }
                set { enddate = value; }
            }
            /// <summary>
            /// Stored as text, for example "40" or "50", not as a number.
            /// </summary>
            private string percentDone;

            public string PercentDone
            {
                get { return percentDone; }
                set { percentDone = value; }
            }

            /// <summary>
            /// Defaults to 0 when unset, as in every node GetDataSource builds.
            /// </summary>
            private int duration;

            public int Duration
            {
                get { return duration; }
                set { duration = value; }
            }

            private string priority;

            public string Priority
            {
                get { return priority; }
                set { priority = value; }
            }

            private bool approved;

            public bool Approved
            {
                get { return approved; }
                set { approved = value; }
            }
            /// <summary>
            /// The element type is object, so entries of any type can be held; the list is null
            /// until assigned.
            /// </summary>
            private List<object> resourceid;
            public List<object> ResourceID
            {
                get { return resourceid; }
                set { resourceid = value; }

            }
            /// <summary>
            /// A null value marks a leaf, so both builders assign a new list here before calling
            /// Add.
            /// </summary>
            private List<BusinessObject> children;

            public List<BusinessObject> Children
            {
                get { return children; }
                set { children = value; }
            }

            /// <summary>
            /// The property name is the serialized JSON key, so renaming it changes the output.
            /// </summary>
            private string predescessor;

            public string Predescessor
            {
                get { return predescessor; }
                set { predescessor = value; }

            }
        }
    }

}
