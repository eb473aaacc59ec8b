using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls.StepperControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StepperView : ContentView
    {
        /// <summary>
        /// StepList is stored as a bindable value, but the layout is only rebuilt by the property
        /// setter. The change callback therefore writes back through that setter, so a value that
        /// arrives through a binding also rebuilds the steps. A null value is ignored and leaves
        /// the current layout in place.
        /// </summary>
        public static readonly BindableProperty StepListProperty =
            BindableProperty.Create(
                nameof(StepList),
                typeof(List<StepModel>),
                typeof(StepperView),
                null,
                BindingMode.OneWay,
                null,
                (bindable, oldvalue, newvalue) =>
                {
                    if (newvalue != null)
                        (bindable as StepperView).StepList = newvalue as List<StepModel>;
                }
            );

        /// <summary>
        /// A bound title collection is routed back through the StepTitles setter so that it turns
        /// into a StepList. Later adds or removes on the collection are not watched, so they do not
        /// rebuild the steps.
        /// </summary>
        public static readonly BindableProperty StepTitlesProperty =
            BindableProperty.Create(
                nameof(StepTitles),
                typeof(ObservableCollection<string>),
                typeof(StepperView),
                null,
                BindingMode.OneWay,
                null,
                (bindable, oldvalue, newvalue) =>
                {
                    if (newvalue != null)
                        (bindable as StepperView).StepTitles = newvalue as ObservableCollection<string>;
                }
            );

        /// <summary>
        /// Defaults to true. The change callback does nothing, so setting this has no effect on the
        /// layout shown here.
        /// </summary>
        public static readonly BindableProperty IsBottomVisibleProperty =
            BindableProperty.Create(nameof(IsBottomVisible), typeof(bool), typeof(StepperView), true, BindingMode.OneWay, null, OnBottomVisiblityChanged);

        /// <summary>
        /// The current index of the current selected step.
        /// </summary>
        private int currentIndex = 0;

        /// <summary>
        /// List of all the StepperViewItem, It is an array of all the Step Progress objects.
        /// </summary>
        private List<StepperViewItem> stepperItems;

        /// <summary>
        /// This defines the width of Circle Progress View.
        /// </summary>
        private const float StepWidth = 26;

        /// <summary>
        /// This defines fixed left and right points to display the label.
        /// </summary>
        private const float CenterBounds = 0.5f;

        /// <summary>
        /// This defines the maximum percentage taken by label which is also used for maximum width for each label.
        /// </summary>
        private const float MaxLabelWidthPercent = 0.15f;

        /// <summary>
        /// This tap recognizer is never attached to a view; taps reach OnStepperTap through the
        /// transparent button and the circle's tap action.
        /// </summary>
        private Xamarin.Forms.TapGestureRecognizer StepItemTapGesture = new TapGestureRecognizer();

        /// <summary>
        /// Gets or sets the list of steps to display in the stepper control.
        /// </summary>
        public List<StepModel> StepList
        {
            get => (List<StepModel>)GetValue(StepListProperty);
            set
            {
                SetValue(StepListProperty, value);
                // An empty or null list keeps the previous steps on screen, because Init needs at
                // least one step to mark as active and visited.
                if (value?.Count > 0)
                {
                    Init();
                }
            }
        }

        public ObservableCollection<string> StepTitles
        {
            get => (ObservableCollection<string>)GetValue(StepTitlesProperty);
            set
            {
                SetValue(StepTitlesProperty, value);
                if (value?.Count > 0)
                {
                    // Each title becomes a new StepModel, so any validity, visited or content
                    // values on the earlier models are dropped and the stepper restarts at the
                    // first step.
                    StepList = value.Select(x => new StepModel { Title = x }).ToList();
                }
            }
        }

        public bool IsBottomVisible
        {
            get => (bool)GetValue(IsBottomVisibleProperty);
            set => SetValue(IsBottomVisibleProperty, value);
        }

        /// <summary>
        /// Invoked with the new zero-based index after the current step moves through Next,
        /// Previous or a tap.
        /// </summary>
        public Action<int> OnStepChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="StepperView"/> class.
        /// </summary>
        public StepperView()
        {
            InitializeComponent();
        }

        private static void OnBottomVisiblityChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

        /// <summary>
        /// Updates the progress state of the stepper control.
        /// </summary>
        /// <param name="state">The new progress state to set.</param>
        internal void UpdateStepperProgressState(StepperProgressStateEnum state)
        {
            // Out-of-range indexes and a stepper that was never initialized are both ignored, so
            // callers need no bounds check.
            stepperItems?.ElementAtOrDefault(currentIndex)?.SetState(state);
        }

        /// <summary>
        /// Updates the progress state of a specific step in the stepper control.
        /// </summary>
        /// <param name="state">The new progress state to set.</param>
        internal void UpdateStepperProgressState(StepperProgressStateEnum state, int index)
        {
            stepperItems?.ElementAtOrDefault(index)?.SetState(state);
        }

        /// <summary>
        /// Helper method to get the Parent layout X-axis position. Progress Stack Layout is the second child of the Progress StepView any changes in the grid layout it's necessary
        /// to update the logic to get the parent layout x-axis position.
        /// </summary>
        private double GetStepParentXPosition(StepperViewItem item)
        {
            // A circle's own X is relative to the StackLayout it sits in. The column's X inside
            // the grid is what places it in scroll coordinates.
            if (item.CircleView.Parent is StackLayout stackLayout)
            {
                return stackLayout.X;
            }
            return item.CircleView.X;
        }

        /// <summary>
        /// Helper method to get the X-axis position value.
        /// </summary>
        private double GetStepXPosition(StepperViewItem stepperItem)
        {
            // Right edge of the circle in grid coordinates. For example, a column at 300 with the
            // circle at 10 inside it gives 10 + 26 + 300 = 336.
            return stepperItem.CircleView.X + StepWidth + GetStepParentXPosition(stepperItem);
        }

        /// <summary>
        /// Method to help scroll to next ProgressView if the X-axis position is covered.
        /// </summary>
        /// <param name="stepperItem">The stepper item</param>
        private void ScrollToNext(StepperViewItem stepperItem)
        {
            if (stepperItem != null)
            {
                var scrollViewX = StepperScrollView.Bounds.Width;
                // Only scrolls when the circle's right edge reaches the viewport width. The
                // current scroll offset is not subtracted, so after the row has scrolled this test
                // stays relative to the row's start.
                if (GetStepXPosition(stepperItem) >= scrollViewX)
                {
                    // Scrolls so the column's left edge sits at the viewport's left edge. The call
                    // is not awaited, so the animation runs while the state updates continue.
                    StepperScrollView.ScrollToAsync(GetStepParentXPosition(stepperItem), StepperScrollView.ScrollY, true);
                }
            }
        }

        /// <summary>
        /// Method to help scroll to previous ProgressView if the X-axis position is covered.
        /// </summary>
        /// <param name="stepperItem">The stepper item</param>
        private void ScrollToPrevious(StepperViewItem stepperItem)
        {
            // Scrolls back only when the circle's right edge lies at or left of the current
            // offset, meaning the step is fully hidden on the left.
            if (stepperItem != null && GetStepXPosition(stepperItem) <= StepperScrollView.ScrollX)
            {
                StepperScrollView.ScrollToAsync(GetStepParentXPosition(stepperItem), StepperScrollView.ScrollY, true);
            }
        }

        /// <summary>
        /// Method to indicate whether the step item is validity or not and this method will be called from parent.
        /// </summary>
        /// <param name="index">The index of the step to check, from where this method will called</param>
        /// <param name="isValid">True if it's valid, otherwise false</param>
        public void ShowStepValidity(int index, bool isValid)
        {
            // Get the current step
            var currentStep = StepList.ElementAtOrDefault(index);
            if (currentStep != null)
            {
                // Setting IsInvalid is expected to restyle the circle through the
                // UpdateInvalidAction hooked up in Init. StepList must be set before this is
                // called.
                currentStep.IsInvalid = !isValid;
            }
        }

        /// <summary>
        /// Selects the previous step if possible, updating the UI.
        /// </summary>
        public void Previous()
        {
            if (currentIndex > 0)
            {
                // The step being left is reset to NotCompleted rather than Completed, so moving
                // back clears its progress mark.
                UpdateStepperProgressState(StepperProgressStateEnum.NotCompleted);
                currentIndex--;
                ScrollToPrevious(stepperItems.ElementAtOrDefault(currentIndex));
                UpdateStepperProgressState(StepperProgressStateEnum.Active);
                OnStepChanged?.Invoke(currentIndex);
            }
            UpdateContent();
        }

        /// <summary>
        /// Selects the next step if possible, updating the UI.
        /// </summary>
        public void Next()
        {
            // StepList must be non-null here; unlike the stepperItems calls, this line has no null
            // guard.
            if (currentIndex < StepList.Count() - 1)
            {
                UpdateStepperProgressState(StepperProgressStateEnum.Completed);
                currentIndex++;
                ScrollToNext(stepperItems.ElementAtOrDefault(currentIndex));
                UpdateStepperProgressState(StepperProgressStateEnum.Active);
                // Marking a step visited is what later lets a tap jump back to it; only Next and
                // Init set this flag.
                StepList.ElementAtOrDefault(currentIndex).IsVisited = true;
                OnStepChanged?.Invoke(currentIndex);
            }
            UpdateContent();
        }

        /// <summary>
        /// Handles the Next button click event, advancing the progress to the next step.
        /// </summary>
        /// <param name="sender">Event Sender.</param>
        /// <param name="e">Event Argument.</param>
        private void NextButton_Clicked(object sender, EventArgs e)
        {
            Next();
        }

        /// <summary>
        /// Handles the Previous button click event, moving the progress back to the previous step.
        /// </summary>
        /// <param name="sender">Event Sender.</param>
        /// <param name="e">Event Argument.</param>
        private void PrevButton_Clicked(object sender, EventArgs e)
        {
            Previous();
        }

        /// <summary>
        /// Updates the displayed content based on the current step.
        /// </summary>
        private void UpdateContent()
        {
            var content = StepList.ElementAtOrDefault(currentIndex)?.Content;
        }

        /// <summary>
        /// Handles clicks on individual steps within the stepper control.
        /// </summary>
        /// <param name="index">The index of the clicked step.</param>
        private void OnStepperTap(int index)
        {
            // if it not visited return
            if (StepList.ElementAtOrDefault(index)?.IsVisited != true)
                return;

            // update all steps to not completed
            stepperItems.ForEach(x => x.SetState(StepperProgressStateEnum.NotCompleted));

            // Iterate through steps before the selected index
            for (int i = 0; i < index; i++)
            {
                // Set the state of the step to Completed
                stepperItems.ElementAtOrDefault(i)?.SetState(StepperProgressStateEnum.Completed);
            }

            // Set the state of the selected step to Active
            stepperItems.ElementAtOrDefault(index)?.SetState(StepperProgressStateEnum.Active);

            // Update the current index to the selected index
            currentIndex = index;

            // Update the content area based on the new current step
            UpdateContent();

            // Raised even when the tapped index equals the current one, after a full state reset.
            OnStepChanged?.Invoke(currentIndex);
        }

        /// <summary>
        /// Initializes the StepperView control with the provided step data and titles.
        /// </summary>
        private void Init()
        {
            // Clearing first lets the setter rebuild the control every time a new list is
            // assigned.
            StepperContainer.Children.Clear();
            currentIndex = 0;

            stepperItems = new List<StepperViewItem>();
            var state = StepperProgressStateEnum.NotCompleted;
            for (int i = 0; i < StepList.Count(); i++)
            {
                StepModel currItem = StepList.ElementAtOrDefault(i);

                var progressCircleView = new CircleProgressView
                {
                    StepperIndex = i,
                    ProgressNumber = $"{i + 1}",
                    ProgressState = state,
                    StepperTapAction = (index) =>
                    {
                        OnStepperTap(index);
                    },
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = StepWidth,
                    HeightRequest = StepWidth,
                    InputTransparent = true
                };

                // Each label is 15% of the display width. MainDisplayInfo.Width is in physical
                // pixels, so it is divided by the density to get device-independent units.
                double maxWidth = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Width / Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density * MaxLabelWidthPercent;
                var progressTitle = new ProgressLabel
                {
                    ProgressState = state,
                    Text = currItem.Title,
                    WidthRequest = maxWidth,
                    InputTransparent = true,
                };

                var stackLayout = new StackLayout()
                {
                    Children = { progressCircleView, progressTitle }
                };
                // Circle, line, and tap button are layered in the same column i, and the order
                // they are added sets their z-order. The transparent button is added last so it
                // sits on top and receives taps.
                StepperContainer.Children.Add(stackLayout, i, 0);

                // Initialize view and container holder
                AbsoluteLayout absoluteLayout = null;
                // The last step has no connector line, so LineView stays null and SetState skips
                // it.
                ProgressStackLayout progressLineView = null;

                // if it not last line
                if (i < StepList.Count() - 1)
                {
                    // Progress stack layout initialization and set the value
                    progressLineView = new ProgressStackLayout()
                    {
                        ProgressState = state
                    };

                    // Absolute layout initialization and set the value
                    absoluteLayout = new AbsoluteLayout()
                    {
                        Margin = new Thickness(StepWidth, StepWidth / 2, StepWidth, 0)
                    };
                    // The line starts at the middle of the column, is half the span's width wide,
                    // and uses the full height. Spanning two columns makes it bridge toward the
                    // next circle. The margins inset it by one circle width and drop it to the
                    // circle's vertical middle.
                    absoluteLayout.Children.Add(progressLineView,
                        new Rectangle(CenterBounds, 0, CenterBounds, 1),
                        AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.YProportional | AbsoluteLayoutFlags.WidthProportional);

                    // Add to stepper container
                    StepperContainer.Children.Add(absoluteLayout, i, 0);
                    Grid.SetColumnSpan(absoluteLayout, 2);
                }

                var transparentButton = new SimpleTransparentButton();
                transparentButton.Index = i;
                // The lambda's i is the index passed in by the button, not the loop variable, so
                // each button reports its own step.
                transparentButton.OnClicked = (i) =>
                {
                    OnStepperTap(i);
                };

                StepperContainer.Children.Add(transparentButton, i, 0);

                stepperItems.Add(new StepperViewItem
                {
                    CircleView = progressCircleView,
                    LineView = progressLineView,
                    TitleView = progressTitle
                });

                currItem.UpdateInvalidAction = (isInvalid) =>
                {
                    if (isInvalid)
                    {
                        progressCircleView.SetInvalidStyle();
                    }
                    else
                    {
                        // Assigning the current state back to itself is meant to restore the
                        // normal style after the invalid style was applied.
                        progressCircleView.ProgressState = progressCircleView.ProgressState;
                    }
                };


                currItem.UpdateTitleAction = (title) =>
                {
                    progressTitle.Text = title;
                };
            }

            // setting up the active to first circle view
            stepperItems?.FirstOrDefault()?.SetState(StepperProgressStateEnum.Active);
            // Throws if StepList is empty; the setters call Init only when the list has at least
            // one step.
            StepList.FirstOrDefault().IsVisited = true;

            // update content
            UpdateContent();
        }
    }

    public class StepperViewItem
    {
        public CircleProgressView CircleView { get; set; }

        public ProgressStackLayout LineView { get; set; }

        public ProgressLabel TitleView { get; set; }

        /// <summary>
        /// CircleView and TitleView must be set; only LineView may be null.
        /// </summary>
        public void SetState(StepperProgressStateEnum state)
        {
            CircleView.ProgressState = state;
            if (LineView != null)
            {
                LineView.ProgressState = state;
            }
            TitleView.ProgressState = state;
        }
    }
}
