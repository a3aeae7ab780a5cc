INSERT INTO lvg_gallery (galleryid, portalid, name) VALUES (1, 0, 'Mountains'), (2, 0, 'Sea');

INSERT INTO lvg_picture (pictureid, galleryid, title, description, filename, fileurl, mediaurl, sortorder) VALUES
	(1, 1, 'Glacier', 'Ice above the valley', 'glacier.jpg', '/Portals/0/LanraVexGallery/glacier.jpg', NULL, 2),
	(2, 1, 'Summit', 'The last ridge before the top', 'summit.jpg', '/Portals/0/LanraVexGallery/summit.jpg', NULL, 1),
	(3, 1, '', 'A path without a name', 'path.jpg', '/Portals/0/LanraVexGallery/path.jpg', NULL, 3),
	(4, 2, 'Harbour', 'Boats at dawn', 'harbour.jpg', '/Portals/0/LanraVexGallery/harbour.jpg', '/Default.aspx?mid=1', 1),
	(5, 2, 'Lighthouse', 'On the cliff', 'lighthouse.jpg', '/Portals/0/LanraVexGallery/lighthouse.jpg', NULL, 2),
	(6, 2, 'Dunes', 'Sand and grass', 'dunes.jpg', '/Portals/0/LanraVexGallery/dunes.jpg', NULL, 3);

INSERT INTO lvg_picture_locale (pictureid, locale, title, description) VALUES
	(1, 'de-DE', 'Gletscher', 'Eis über dem Tal'),
	(2, 'de-DE', 'Gipfel', NULL);

INSERT INTO lvg_integration (portalid, moduleid, entryid, galleryid) VALUES (0, 4, 7, 2), (0, 4, 8, 1);
