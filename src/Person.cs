/*
 * Bindable person record whose properties raise PropertyChanged on every set and carry
 * DataAnnotations attributes for display and validation. The constructor validates the name,
 * assigns a fresh Guid and fills rating and task counts from a Random seeded from that Guid, so
 * the stats depend on the Id being set first.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ObsaTec
{
    public class Person : INotifyPropertyChanged
    {
        public Person(string name) {
            this.Name = name;
            this.Id = Guid.NewGuid();
            // The seed is the numeric value of the third character of the Guid text, so a hex
            // letter gives -1, which seeds like 1, so only ten seeds ever occur; people sharing a
            // seed get identical numbers.
            Random r = new Random((int)char.GetNumericValue(this.Id.ToString(),2));
            // NextDouble lies in [0,1), and rounding to two places keeps it within 0 to 1, e.g.
            // 0.4567 becomes 0.46 and 0.996 becomes 1.
            this.Rating = Math.Round(r.NextDouble(),2);
            // Upper bounds are exclusive: active tasks fall in 0 to 4, completed tasks in 0 to
            // 199.
            this.ActiveTasks = r.Next(0, 5);
            this.CompletedTasks = r.Next(0, 200);
        }

        [Display(AutoGenerateField = false)]
        public Guid Id
        {
            get { return _id; }
            set
            {
                _id = value;
                NotifyPropertyChanged("Id");
            }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Enter name!")]
        [Display(Name = "First name")]
        [RegularExpression(@"^[a-zA-Z''-'\s]{1,40}$", ErrorMessage = "Numbers and special characters are not allowed in the name.")]
        public string Name
        {
            get { return _name; }
            set {
                // Validation runs before the assignment, so a name failing Required or the pattern
                // throws ValidationException and leaves the old value in place.
                Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = "Name" });
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        [Display(Name = "Completed tasks")]
        public int CompletedTasks
        {
            get {
                return _completedTasks; 
            }
            set
            {
                _completedTasks = value;
                NotifyPropertyChanged("CompletedTasks");
            }
        }

        [Display(Name = "Active tasks")]
        public int ActiveTasks
     {
            get
            {
                return _activeTasks; 
            }
            set
            {
                _activeTasks = value;
                NotifyPropertyChanged("ActiveTasks");
            }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Enter rating!")]
        [Display(Name="Rating", Description = "Rating of person")]
        [Range(0,1, ErrorMessage="Must be between 0 and 1!")]
        public double Rating
        {
            get
            {
                return _rating; 
            }
            set
            {
                _rating = value;
                NotifyPropertyChanged("Rating");
            }
        }

        void NotifyPropertyChanged(string info)
        {
            // The event is null while nobody is subscribed, so the check avoids a
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private Guid _id;
        /// <summary>
        /// Starts as an empty string rather than null until the constructor sets it.
        /// </summary>
        private string _name = "";
        private int _completedTasks;
        private int _activeTasks;
        private double _rating;
    }
}
