/*
 * Loads a COLLADA XML file into one XmlDocument and builds object wrappers for cameras, images,
 * effects, materials, material instances, controllers, controller instances, geometries, visual
 * scenes and animations, each from every element of its tag anywhere in the document. Most
 * wrappers also receive this document so they can reach its other lists. Saving first runs Presave
 * on cameras, materials, geometries, controllers, visual scenes and images, then writes the same
 * XmlDocument to disk, so changes reach the file only once they are in that XML tree. A dirty flag
 * marks unsaved changes, and both loading and saving clear it.
 */
namespace Syvoto.VisualStudio.ColladaNet
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

	public class ColladaDocument : ColladaDocumentRoot
	{
		#region Constructor
		/// <summary>
		/// Any load error is printed to the console and rethrown, so construction fails and no
		/// document object is produced.
		/// </summary>
		public ColladaDocument( string filename )
		{
			mFilename = filename;

			try
			{
				Console.WriteLine( String.Format( "Starting load ({0})...", filename ) );
				// With no resolver, the loader does not fetch external resources such as DTDs or
				// entities that the file refers to.
				mDoc.XmlResolver = null;
				mDoc.Load( filename );
				mIsDirty = false;
				Console.WriteLine( String.Format( "Finished load ({0})...", filename ) );
			}
			catch ( Exception e )
			{
				Console.WriteLine( e.Message );
				throw;
			}

			// Only the first library_geometries element is kept and passed to the GeometryList; it
			// stays null when the file has none.
			XmlElement geometryLibraryElement = null;

			foreach ( XmlElement geometryLibrary in mDoc.GetElementsByTagName( "library_geometries" ) )
			{
				geometryLibraryElement = geometryLibrary;
				break;
			}

			// All lists are created before any loop runs, but they fill in the order below, so a
			// constructor that looks something up through the document finds only the lists filled
			// above it.
			mCameras = new List<Camera.Camera>();
			mImages = new Images.ImageList();
			mEffects = new Effects.EffectList();
			mMaterials = new Materials.MaterialList();
			mMaterialInstances = new Materials.MaterialInstanceList();
			mControllers = new Skinning.ControllerList();
			mControllerInstances = new Skinning.ControllerInstanceList();
			mGeometries = new Geometry.GeometryList( geometryLibraryElement );
			mVisualScenes = new List<Scene.VisualScene>();
			mAnimationGroups = new Animations.AnimationGroupList();

			foreach ( XmlElement cameraElement in mDoc.GetElementsByTagName( "camera" ) )
			{
				mCameras.Add( new Camera.Camera( cameraElement ) );
			}

			foreach ( XmlElement imgElement in mDoc.GetElementsByTagName( "image" ) )
			{
				mImages.Add( new Images.Image( imgElement ) );
			}

			foreach ( XmlElement effectElement in mDoc.GetElementsByTagName( "effect" ) )
			{
				mEffects.Add( new Effects.Effect( effectElement, this ) );
			}

			foreach ( XmlElement matElement in mDoc.GetElementsByTagName( "material" ) )
			{
				mMaterials.Add( new Materials.Material( matElement, this ) );
			}

			foreach ( XmlElement matInstElement in mDoc.GetElementsByTagName( "instance_material" ) )
			{
				mMaterialInstances.Add( new Materials.MaterialInstance( matInstElement, this ) );
			}

			foreach ( XmlElement ctlrElement in mDoc.GetElementsByTagName( "controller" ) )
			{
				mControllers.Add( new Skinning.Controller( ctlrElement, this ) );
			}

			foreach ( XmlElement ctlrElement in mDoc.GetElementsByTagName( "instance_controller" ) )
			{
				mControllerInstances.Add( new Skinning.ControllerInstance( ctlrElement, this ) );
			}

			foreach ( XmlElement geomElement in mDoc.GetElementsByTagName( "geometry" ) )
			{
				mGeometries.Add( new Geometry.Geometry( geomElement, this ) );
			}

			foreach ( XmlElement visualSceneElement in mDoc.GetElementsByTagName( "visual_scene" ) )
			{
				mVisualScenes.Add( new Scene.VisualScene( visualSceneElement ) );
			}

			// The tag search is recursive, so nested animation elements are also wrapped, and each
			// is handed to AddAnimation rather than added as-is.
			foreach ( XmlElement animElement in mDoc.GetElementsByTagName( "animation" ) )
			{
				Animations.Animation animation = new Animations.Animation( animElement );
				mAnimationGroups.AddAnimation( animation );
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// SaveAs already clears the dirty flag; Save simply targets the current filename.
		/// </summary>
		public override void Save()
		{
			SaveAs( mFilename );
			mIsDirty = false;
		}

		/// <summary>
		/// The filename is replaced first, so later Save calls write to the new path. Effects,
		/// material instances, controller instances and animations get no Presave call here.
		/// </summary>
		public override void SaveAs( string filename )
		{
			mFilename = filename;

			foreach ( Camera.Camera camera in mCameras )
				camera.Presave();

			foreach ( Materials.Material material in mMaterials )
				material.Presave();

			foreach ( Geometry.Geometry geometry in mGeometries )
				geometry.Presave();

			foreach ( Skinning.Controller controller in mControllers )
				controller.Presave( this);

			foreach ( Scene.VisualScene scene in mVisualScenes )
				scene.Presave();

			foreach ( Images.Image image in mImages )
				image.Presave();

			mDoc.Save( filename );
			mIsDirty = false;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Callers may set the flag; within this class only loading and saving clear it.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				return mIsDirty;
			}
			set
			{
				mIsDirty = value;
			}
		}

		public List<Camera.Camera> Cameras
		{
			get
			{
				return mCameras;
			}
		}

		public Images.ImageList Images
		{
			get
			{
				return mImages;
			}
			set
			{
				mImages = value;
			}
		}

		public Effects.EffectList Effects
		{
			get
			{
				return mEffects;
			}
			set
			{
				mEffects = value;
			}
		}

		public Materials.MaterialList Materials
		{
			get
			{
				return mMaterials;
			}
		}

		public Materials.MaterialInstanceList MaterialInstances
		{
			get
			{
				return mMaterialInstances;
			}
		}

		public Geometry.GeometryList Geometries
		{
			get
			{
				return mGeometries;
			}
		}

		public Skinning.ControllerList Controllers
		{
			get
			{
				return mControllers;
			}
		}

		public Skinning.ControllerInstanceList ControllerInstances
		{
			get
			{
				return mControllerInstances;
			}
		}
		public List<Scene.VisualScene> VisualScenes
		{
			get
			{
				return mVisualScenes;
			}
		}

		public Animations.AnimationGroupList AnimationGroups
		{
			get
			{
				return mAnimationGroups;
			}
		}

		public string Filename
		{
			get
			{
				return mFilename;
			}
			set
			{
				mFilename = value;
			}
		}
		#endregion

		#region Private instance variables
		string mFilename;
		bool mIsDirty;
		readonly List<Camera.Camera> mCameras;
		Images.ImageList mImages;
		Effects.EffectList mEffects;
		readonly Materials.MaterialList mMaterials;
		readonly Materials.MaterialInstanceList mMaterialInstances;
		Geometry.GeometryList mGeometries;
		Skinning.ControllerList mControllers;
		Skinning.ControllerInstanceList mControllerInstances;
		List<Scene.VisualScene> mVisualScenes;
		Animations.AnimationGroupList mAnimationGroups;
		/// <summary>
		/// The single XML tree that every wrapper is built from and that SaveAs writes out.
		/// </summary>
		readonly XmlDocument mDoc = new XmlDocument();
		#endregion
	}
}
